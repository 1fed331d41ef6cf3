/*
 * Builds the rocket's visible parts and plays their break-up. Each of six slot objects gets its
 * part prefab from a path supplied by the upgrade controller. All parts load on first entering
 * WAIT_BEFORE_PLAY or PLAYING and again after every end of game, and a single part reloads
 * whenever an upgrade changes. When the end sequence starts, the handler pauses play, draws a
 * random direction, speed and spin for each part, starts the particle effect and may show the
 * parachute. Update then flies the parts apart for three seconds, hides the parachute and asks the
 * rocket controller to end the game with DIE_NORMAL.
 */
using System;
using System.Collections;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.UI
{
    public class RocketComponentsView : MonoBehaviour
    {
        bool m_isReady;

        /// <summary>
        /// Working fields reused by every ChangePrefab call: the newest instance, and the list of
        /// old children about to be destroyed.
        /// </summary>
        GameObject m_newGameObject;

        /// <summary>
        /// Slot objects whose children ChangePrefab replaces; the slots themselves are never moved
        /// by the explosion.
        /// </summary>
        [SerializeField] GameObject
            Helmet,
            Fuselage,
            Wings,
            Fuel_Container,
            Boosters,
            Engine;

        [SerializeField] GameObject ExplosionParticleSystem;
        [SerializeField] GameObject Parachute;

        System.Collections.Generic.List<GameObject> m_children;

        /// <summary>
        /// Transforms of the current part instance in each slot, returned by ChangePrefab; these
        /// are the objects the explosion moves.
        /// </summary>
        Transform
            m_helmetChildT,
            m_fuselageChildT,
            m_wingsChildT,
            m_containerChildT,
            m_boostersChildT,
            m_engineChildT;

        /// <summary>
        /// The explosion runs from the before-end handler until Update measures 3 seconds on
        /// Time.time.
        /// </summary>
        bool m_explosionIsActive;
        float m_explosionStartTime;
        float m_explosionDuration = 3.0f;

        /// <summary>
        /// Unit direction, or zero, in which each part drifts during the explosion; all six are
        /// drawn again for every explosion.
        /// </summary>
        Vector3
            m_engineExplDirection,
            m_wingsExplDirection,
            m_helmetExplDirection,
            m_fuselageExplDirection,
            m_containerExplDirection,
            m_boosterExplDirection;

        /// <summary>
        /// Current z rotation of each part in degrees. Each is seeded from the part's own rotation
        /// when it loads and advanced by its spin rate on every explosion frame.
        /// </summary>
        float m_engineExplAngle, m_wingsExplAngle, m_helmetExplAngle, m_fuselageExplAngle, m_containerExplAngle, m_boosterExplAngle;
        /// <summary>
        /// Indices 0 to 5 are drift speeds in units per second for engine, wings, helmet,
        /// container, fuselage and boosters. Indices 6 to 11 are spin rates in degrees per second
        /// for helmet, engine, wings, container, boosters and fuselage, in the order Update reads
        /// them.
        /// </summary>
        float[] intensityExpl;

        /// <summary>
        /// Subscribes through ManagerController.Instance, so the manager and its rocket and upgrade
        /// controllers must exist when Start runs.
        /// </summary>
        void Start()
        {
            Controller.ManagerController.Instance.GetRocketController().EndGameEvent += RocketComponentsView_EndGameEvent;
            Controller.ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += RocketComponentsView_OnBeforeEndGameEvent;
            Controller.ManagerController.Instance.GetUpgradeController().OnChangeItemImage += RocketComponentsView_OnChangeUpgradePrefab;
        }

        /// <summary>
        /// Rebuilding the parts also undoes the explosion's moves and spins, because the displaced
        /// children are destroyed and fresh instances are placed at each slot's origin.
        /// </summary>
        void RocketComponentsView_EndGameEvent(GameTaxonomy.ENDGAME type)
        {
            StartCoroutine(LoadInitialPrefabsCoroutine());
            Parachute.SetActive(false);
        }


        /// <summary>
        /// Integer Random.Range excludes its maximum, so each component lies in -100..99.
        /// Normalising gives a random unit direction on the XY plane, or the zero vector when both
        /// draws are 0, which leaves that part where it is.
        /// </summary>
        void ComputeInitialExplosionRandomValues()
        {
            m_engineExplDirection = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0).normalized;
            m_wingsExplDirection = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0).normalized;
            m_helmetExplDirection = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0).normalized;
            m_boosterExplDirection = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0).normalized;
            m_fuselageExplDirection = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0).normalized;
            m_containerExplDirection = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 0).normalized;

            float minSpeed = 5.0f;
            float maxSpeed = 20.0f;
            float minSpin = 500.0f;
            float maxSpin = 1000.0f;

            // Float Random.Range includes both ends, so speeds lie in 5..20 and spins in
            // 500..1000.
            intensityExpl = new[]
            {
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                UnityEngine.Random.Range(minSpeed, maxSpeed),
                UnityEngine.Random.Range(minSpin, maxSpin),
                UnityEngine.Random.Range(minSpin, maxSpin),
                UnityEngine.Random.Range(minSpin, maxSpin),
                UnityEngine.Random.Range(minSpin, maxSpin),
                UnityEngine.Random.Range(minSpin, maxSpin),
                UnityEngine.Random.Range(minSpin, maxSpin)
            };

        }

        void RocketComponentsView_OnBeforeEndGameEvent(GameTaxonomy.BEFORE_END_TYPE type)
        {
            // Pausing first stops RocketEventsUIView from animating its labels, because that view
            // only updates while the mode is PLAYING.
            Controller.ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PAUSED;
            ComputeInitialExplosionRandomValues();
            // Update measures the three seconds from this value with Time.time, which keeps
            // running whatever the PlayerMode is.
            m_explosionStartTime = UnityEngine.Time.time;
            var particle = ExplosionParticleSystem.GetComponent<ParticleSystem>();
            ExplosionParticleSystem.gameObject.SetActive(true);
            // The particles are placed at this object's position at the moment the end sequence
            // starts.
            ExplosionParticleSystem.gameObject.transform.position = transform.position;
            particle.Play();
            m_explosionIsActive = true;
            // The parachute shows for every end type except a terrain collision.
            Parachute.SetActive(type != GameTaxonomy.BEFORE_END_TYPE.COLLISION_TERRAIN);
        }

        void Update()
        {
            // Nothing here resets m_isReady, so this branch loads the parts only on the first
            // frame spent in WAIT_BEFORE_PLAY or PLAYING. Later reloads come from the end-game
            // handler.
            if (Controller.ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.WAIT_BEFORE_PLAY || Controller.ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                if (!m_isReady)
                {
                    StartCoroutine(LoadInitialPrefabsCoroutine());
                    m_isReady = true;
                    Parachute.SetActive(false);
                }
            }

            if (m_explosionIsActive)
            {
                // Both steps scale by deltaTime, so the totals do not depend on frame rate. For
                // example, a part drawn with speed 10 and spin 600 moves about 30 units and turns
                // about 1800 degrees, five full turns, over the three seconds.
                if (UnityEngine.Time.time - m_explosionStartTime < m_explosionDuration)
                {
                    // Position moves in world space, but rotation is written as an absolute local
                    // z angle, so each frame replaces the part's rotation instead of adding to it.
                    m_engineChildT.transform.position += m_engineExplDirection * UnityEngine.Time.deltaTime * intensityExpl[0];
                    m_engineChildT.transform.localRotation = Quaternion.Euler(0, 0, m_engineExplAngle);

                    m_wingsChildT.transform.position += m_wingsExplDirection * UnityEngine.Time.deltaTime * intensityExpl[1];
                    m_wingsChildT.transform.localRotation = Quaternion.Euler(0, 0, m_wingsExplAngle);

                    m_helmetChildT.transform.position += m_helmetExplDirection * UnityEngine.Time.deltaTime * intensityExpl[2];
                    m_helmetChildT.transform.localRotation = Quaternion.Euler(0, 0, m_helmetExplAngle);

                    m_containerChildT.transform.position += m_containerExplDirection * UnityEngine.Time.deltaTime * intensityExpl[3];
                    m_containerChildT.transform.localRotation = Quaternion.Euler(0, 0, m_containerExplAngle);

                    m_fuselageChildT.transform.position += m_fuselageExplDirection * UnityEngine.Time.deltaTime * intensityExpl[4];
                    m_fuselageChildT.transform.localRotation = Quaternion.Euler(0, 0, m_fuselageExplAngle);

                    m_boostersChildT.transform.position += m_boosterExplDirection * UnityEngine.Time.deltaTime * intensityExpl[5];
                    m_boostersChildT.transform.localRotation = Quaternion.Euler(0, 0, m_boosterExplAngle);

                    // Angles advance after they are applied, so on the first frame each part shows
                    // its loaded rotation.
                    m_helmetExplAngle += UnityEngine.Time.deltaTime * intensityExpl[6];
                    m_engineExplAngle += UnityEngine.Time.deltaTime * intensityExpl[7];
                    m_wingsExplAngle += UnityEngine.Time.deltaTime * intensityExpl[8];
                    m_containerExplAngle += UnityEngine.Time.deltaTime * intensityExpl[9];
                    m_boosterExplAngle += UnityEngine.Time.deltaTime * intensityExpl[10];
                    m_fuselageExplAngle += UnityEngine.Time.deltaTime * intensityExpl[11];
                }
                else
                {
                    // Clearing the flag before EndGame stops this branch from calling it again on
                    // later frames.
                    m_explosionIsActive = false;
                    Parachute.SetActive(false);
                    // The same arguments, true and DIE_NORMAL, are passed whatever the before-end
                    // type was.
                    Controller.ManagerController.Instance.GetRocketController().EndGame(true, GameTaxonomy.ENDGAME.DIE_NORMAL);
                }
            }
        }

        /// <summary>
        /// Replaces only the part named by the event and reseeds that part's explosion angle; a
        /// value that matches no case changes nothing.
        /// </summary>
        void RocketComponentsView_OnChangeUpgradePrefab(GameTaxonomy.PLAYER_ITEMS upgrades)
        {
            switch (upgrades)
            {
                case GameTaxonomy.PLAYER_ITEMS.HEAD:
                    m_helmetChildT = ChangePrefab(Helmet, GameTaxonomy.PLAYER_ITEMS.HEAD);
                    m_helmetExplAngle = m_helmetChildT.transform.localRotation.eulerAngles.z;
                    break;
                case GameTaxonomy.PLAYER_ITEMS.FUSELAGE:
                    m_fuselageChildT = ChangePrefab(Fuselage, GameTaxonomy.PLAYER_ITEMS.FUSELAGE);
                    m_fuselageExplAngle = m_fuselageChildT.transform.localRotation.eulerAngles.z;
                    break;
                case GameTaxonomy.PLAYER_ITEMS.WINGS:
                    m_wingsChildT = ChangePrefab(Wings, GameTaxonomy.PLAYER_ITEMS.WINGS);
                    m_wingsExplAngle = m_wingsChildT.transform.localRotation.eulerAngles.z;
                    break;
                case GameTaxonomy.PLAYER_ITEMS.CONTAINER:
                    m_containerChildT = ChangePrefab(Fuel_Container, GameTaxonomy.PLAYER_ITEMS.CONTAINER);
                    m_containerExplAngle = m_containerChildT.transform.localRotation.eulerAngles.z;
                    break;
                case GameTaxonomy.PLAYER_ITEMS.BOOSTER:
                    m_boostersChildT = ChangePrefab(Boosters, GameTaxonomy.PLAYER_ITEMS.BOOSTER);
                    m_boosterExplAngle = m_boostersChildT.transform.localRotation.eulerAngles.z;
                    break;
                case GameTaxonomy.PLAYER_ITEMS.ENGINE:
                    m_engineChildT = ChangePrefab(Engine, GameTaxonomy.PLAYER_ITEMS.ENGINE);
                    m_engineExplAngle = m_engineChildT.transform.localRotation.eulerAngles.z;
                    break;
            }
        }

        /// <summary>
        /// Instantiates the prefab at the path the upgrade controller gives for this item, empties
        /// the slot of its current children, then parents the new instance at the slot's origin
        /// with unit scale. A null path logs an error and returns null.
        /// </summary>
        Transform ChangePrefab(GameObject slot, GameTaxonomy.PLAYER_ITEMS upgrade)
        {
            string path = Controller.ManagerController.Instance.GetUpgradeController().LoadPrefabPath(upgrade);
            if (path != null)
            {
                m_newGameObject = Instantiate(Resources.Load(path) as GameObject);
                
                m_children = new System.Collections.Generic.List<GameObject>();
                // Children are gathered before the new instance is parented, so the new instance
                // is not among the objects destroyed.
                foreach (Transform child in slot.transform)
                {
                    m_children.Add(child.gameObject);
                }

                // Destroy is deferred to the end of the frame, so the old children still exist
                // next to the new instance until then.
                m_children.ForEach(child => Destroy(child));

                // Assigning parent keeps the world position, so localPosition and localScale are
                // reset afterwards to seat the part at the slot origin with the slot's scale.
                m_newGameObject.transform.parent = slot.transform;
                m_newGameObject.transform.localPosition = Vector3.zero;
                m_newGameObject.transform.localScale = Vector3.one;

                return m_newGameObject.transform;
            }
            else
                Debug.LogError("Something went wrong in prefab change");

            return null;
        }

        /// <summary>
        /// Loads the six parts one per frame in the order helmet, fuselage, wings, container,
        /// boosters, engine. Until its turn, each slot's transform field still refers to the
        /// previous part.
        /// </summary>
        IEnumerator LoadInitialPrefabsCoroutine()
        {
            m_helmetChildT = ChangePrefab(Helmet, GameTaxonomy.PLAYER_ITEMS.HEAD);
            m_helmetExplAngle = m_helmetChildT.transform.localRotation.eulerAngles.z;
            yield return null;
            m_fuselageChildT = ChangePrefab(Fuselage, GameTaxonomy.PLAYER_ITEMS.FUSELAGE);
            m_fuselageExplAngle = m_fuselageChildT.transform.localRotation.eulerAngles.z;
            yield return null;
            m_wingsChildT = ChangePrefab(Wings, GameTaxonomy.PLAYER_ITEMS.WINGS);
            m_wingsExplAngle = m_wingsChildT.transform.localRotation.eulerAngles.z;
            yield return null;
            m_containerChildT = ChangePrefab(Fuel_Container, GameTaxonomy.PLAYER_ITEMS.CONTAINER);
            m_containerExplAngle = m_containerChildT.transform.localRotation.eulerAngles.z;
            yield return null;
            m_boostersChildT = ChangePrefab(Boosters, GameTaxonomy.PLAYER_ITEMS.BOOSTER);
            m_boosterExplAngle = m_boostersChildT.transform.localRotation.eulerAngles.z;
            yield return null;
            m_engineChildT = ChangePrefab(Engine, GameTaxonomy.PLAYER_ITEMS.ENGINE);
            m_engineExplAngle = m_engineChildT.transform.localRotation.eulerAngles.z;
            yield return null;
        }
    }
}

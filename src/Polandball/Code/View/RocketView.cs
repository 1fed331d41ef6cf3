/*
 * Drives the player rocket by linking scene objects to the shared RocketController and running
 * play through ManagerController.PlayerMode. Awake caches particle systems and subscribes to
 * controller events, and the input-type event picks a movement strategy for the platform.
 * FixedUpdate moves from the start delay to PLAYING, runs a one-time startup step, and then feeds
 * the boost, brake, push and axis flags into the rocket physics. LateUpdate fills those flags from
 * the strategy and refreshes the FOV, sound, fuel, magnet and distance bar. Collisions with tagged
 * actors change money, health, fuel or magnet, and end-of-game events stop effects and switch
 * canvases.
 */
using Assets.Code.Controller;
using Polandball.Code.Controller;
using Polandball.Code.Model.Driver;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.View.RocketMovement;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Polandball.Code.View
{
    [RequireComponent(typeof(Rigidbody2D))]
    class RocketView : MonoBehaviour
    {
        /// <summary>
        /// Kilometre scale for the distance readout: a rocket Y equal to DistanceBar.maxValue is
        /// shown as this many KM, and the controller gets the same pair in Awake.
        /// </summary>
        private const int MOON_DISTANCE = 384400;

        [SerializeField]
        Camera MainCamera = null;

        [SerializeField]
        Text MoneyText = null;

        [SerializeField]
        Text DistanceText = null;

        [SerializeField]
        Slider HealthBarSlider = null;

        [SerializeField]
        Image HealthBarFill = null;

        [SerializeField]
        Slider DistanceBar = null;

        [SerializeField]
        LineRenderer[] LineRenderers = null;

        [SerializeField]
        float StartDelay = 0;

        [SerializeField]
        ChangeCameraViewAngleBasedOnExternalValue ChangeFOV = null;

        [SerializeField]
        GameObject BoostButtonLeft = null;

        [SerializeField]
        GameObject BoostButtonRight = null;

        [SerializeField]
        GameObject BrakeButton = null;

        [SerializeField]
        GameObject fuelParticle = null;

        [SerializeField]
        GameObject hitParticle = null;

        [SerializeField]
        GameObject healthParticle = null;

        [SerializeField]
        GameObject fireEngineParticle = null;

        [SerializeField]
        GameObject magnetParticle = null;

        [SerializeField]
        GameObject boostParticle_from_country = null;

        [SerializeField]
        GameObject boostParticle_from_country2 = null;

        [SerializeField]
        GameObject SmokeTrail = null;

        [SerializeField]
        Text DebugText = null;

        [SerializeField]
        Transform ResetTransform = null;

        [SerializeField]
        GameTaxonomy.UP_TYPE UpType;

        [SerializeField]
        GameObject CanvasPlaying = null;

        [SerializeField]
        GameObject CanvasMenu = null;

        [SerializeField]
        GameObject EndGamePanel = null;

        [SerializeField]
        GameObject LeftButton = null;

        [SerializeField]
        GameObject RightButton = null;

        /// <summary>
        /// Filled in Awake from the matching GameObject fields, so each of those objects must carry
        /// a ParticleSystem.
        /// </summary>
        ParticleSystem particleSystemHit;
        ParticleSystem particleSystemFuel;
        ParticleSystem particleSystemHealth;
        ParticleSystem particleSystemBoostC;
        ParticleSystem particleSystemBoostC2;
        ParticleSystem particleSystemSmokeTrail;
        ParticleSystem particleSystemFireEngine;
        ParticleSystem particleSystemMagnet;

        /// <summary>
        /// Awake subscribes ChangeFOV.SetExternalValue, and LateUpdate raises the event with no
        /// null check, so that subscription must exist before play starts.
        /// </summary>
        private delegate void ChangeFOVDelegate(bool useBoosters, bool brake, bool push);
        private event ChangeFOVDelegate OnChangeFOVEvent;

        /// <summary>
        /// Set only in RocketView_OnChangeInputType; LateUpdate and SetAxis call it, so an input
        /// type must be chosen before PLAYING.
        /// </summary>
        private IRocketMovement m_rocketMovement;

        public Color MaxHealthColor = Color.green;
        public Color MinHealthColor = Color.red;

        /// <summary>
        /// Negative health deltas passed to UpdateHealth, in three tiers used by CustomDamage and
        /// the POTATO pickup.
        /// </summary>
        public const int SMALL_DAMAGE = -20;
        public const int NORMAL_DAMAGE = -40;
        public const int HUGE_DAMAGE = -80;

        /// <summary>
        /// True when no distance-bar coroutine is waiting; the coroutine clears it on entry and
        /// sets it after two seconds, so only one runs at a time.
        /// </summary>
        bool m_finishDistance_Corutine = true;

        Rigidbody2D m_rigidBody = null;

        RocketController m_rocketController = null;
        /// <summary>
        /// One-shot request set by StartPush and cleared at the end of every FixedUpdate.
        /// </summary>
        bool m_triggerPush = false;
        bool m_useBoosters = false;
        bool m_Brake = false;
        bool m_keyboardOn = false;
        float m_axis = 0;
        /// <summary>
        /// False in any state other than PLAYING, so the first PLAYING step runs the startup block
        /// again for each new run.
        /// </summary>
        bool m_RocketAdjustmentBeforeStart = false;

        /// <summary>
        /// Time.time when WAIT_BEFORE_PLAY began; FixedUpdate leaves that state once StartDelay
        /// seconds have passed.
        /// </summary>
        float delayStartTime = 0;

        /// <summary>
        /// Start of the engine-fire effect; stopFireEngine makes the switch to the smoke trail, two
        /// seconds later, happen once per run.
        /// </summary>
        float m_fireEngineStartTime;
        bool stopFireEngine;

        private PlayerAudioCollision m_playerAudioCollision = null;

        private Event m_mouseEvent = null;

        private void Awake()
        {
            particleSystemHit = hitParticle.GetComponent<ParticleSystem>();
            particleSystemFuel = fuelParticle.GetComponent<ParticleSystem>();
            particleSystemHealth = healthParticle.GetComponent<ParticleSystem>();
            particleSystemBoostC = boostParticle_from_country.GetComponent<ParticleSystem>();
            particleSystemBoostC2 = boostParticle_from_country2.GetComponent<ParticleSystem>();            
            particleSystemSmokeTrail = SmokeTrail.GetComponent<ParticleSystem>();
            // Smoke, fire-engine and magnet effects start stopped and hidden; the startup block,
            // pickups and UpdateMagnet turn them on later.
            SmokeTrail.SetActive(false);
            particleSystemSmokeTrail.Stop();

            particleSystemFireEngine = fireEngineParticle.GetComponent<ParticleSystem>();
            particleSystemFireEngine.Stop();
            fireEngineParticle.SetActive(false);

            particleSystemMagnet = magnetParticle.GetComponent<ParticleSystem>();
            particleSystemMagnet.Stop();
            magnetParticle.SetActive(false);

            m_playerAudioCollision = GetComponent<PlayerAudioCollision>();
            m_rocketController = ManagerController.Instance.GetRocketController();
            m_rigidBody = GetComponent<Rigidbody2D>();
            // Hands the controller this body and the reset transform before any event
            // subscriptions or physics steps use them.
            m_rocketController.SetRigidBody(m_rigidBody, ResetTransform);

            m_rocketController.OnTotalMoneyRoundEvent += Instance_OnTotalMoneyRoundEvent;
            m_rocketController.EndGameEvent += m_rocketController_EndGameEvent;
            m_rocketController.OnBeforeEndGameEvent += m_rocketController_DisableRocketEffects_BeforeEndGameEvent;

            m_rocketController.OnResetCameraPositionEvent += ResetCameraPosition;

            OnChangeFOVEvent += this.ChangeFOV.SetExternalValue;
            ManagerController.Instance.GetSettingsController().OnChangeInputType += RocketView_OnChangeInputType;

            // A second EndGameEvent handler resets the camera FOV alongside
            // m_rocketController_EndGameEvent.
            ManagerController.Instance.GetRocketController().EndGameEvent += this.ChangeFOV.ResetFOV;

            // Tells the controller that a world Y of the bar's maxValue equals MOON_DISTANCE km,
            // the same scale UpdateDistanceBar uses.
            ManagerController.Instance.GetRocketController().SetDistanceMoon(MOON_DISTANCE, DistanceBar.maxValue);

        }

        /// <summary>
        /// Hides every control first, then shows only the ones for the platform and type. On
        /// Android or iOS, keyboard polling is off and the brake button shows, and any other mobile
        /// type keeps the previous strategy. On other platforms polling is on, KEYBOARD selects
        /// arrows, and every other type falls back to the mouse.
        /// </summary>
        private void RocketView_OnChangeInputType(GameTaxonomy.INPUT_TYPE type)
        {
            BrakeButton.SetActive(false);
            BoostButtonLeft.SetActive(false);
            BoostButtonRight.SetActive(false);

            LeftButton.SetActive(false);
            RightButton.SetActive(false);

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                BrakeButton.SetActive(true);
                m_keyboardOn = false;
                if (type == GameTaxonomy.INPUT_TYPE.TOUCHSCREEN)
                {
                    //Activar la onda de pulsar el boton derecho que tambien impulsa.
                    BoostButtonRight.SetActive(true);
                    m_rocketMovement = new TouchMovement(MainCamera);
                }
                else
                if (type == GameTaxonomy.INPUT_TYPE.ARROWS_PHONE)
                {                    
                    BoostButtonLeft.SetActive(true);
                    LeftButton.SetActive(true);
                    RightButton.SetActive(true);
                    m_rocketMovement = new ButtonPressMovement();
                }
                else
                if (type == GameTaxonomy.INPUT_TYPE.ACCELEROMETER)
                {
                    BoostButtonRight.SetActive(true);
                    m_rocketMovement = new AccelerometerMovement();
                }
            }
            else
            {
                m_keyboardOn = true;
                if (type == GameTaxonomy.INPUT_TYPE.KEYBOARD)
                {
                    m_rocketMovement = new ArrowMovement(MainCamera);
                }
                else
                {
                    m_rocketMovement = new MouseMovement(MainCamera);
                }
            }
        }
        /// <summary>
        /// Run when PLAYING begins, so the physics start time matches the end of the start delay.
        /// </summary>
        void ResetRocketControllerComponents()
        {
            m_rocketController.GetRocketPhysics().ResetRocketStartTime();
        }

        /// <summary>
        /// Called before the game ends: delays input, stops and hides the boost, health, fuel and
        /// magnet effects, turns the magnet off, stops the smoke, and always plays the hit effect
        /// whatever the graphics detail setting.
        /// </summary>
        void m_rocketController_DisableRocketEffects_BeforeEndGameEvent(GameTaxonomy.BEFORE_END_TYPE t)
        {
            ManagerController.Instance.GetRocketController().StartInputDelay();
            particleSystemBoostC.Stop();
            boostParticle_from_country.SetActive(false);
            boostParticle_from_country2.SetActive(false);
            particleSystemBoostC2.Stop();
            healthParticle.SetActive(false);
            particleSystemHealth.Stop();
            fuelParticle.SetActive(false);
            particleSystemFuel.Stop();
            particleSystemMagnet.Stop();
            magnetParticle.SetActive(false);
            ManagerController.Instance.GetRocketController().ActivateMagnet(false);
            particleSystemSmokeTrail.Stop();
            hitParticle.SetActive(true);
            particleSystemHit.Play();
        }

        /// <summary>
        /// Stops the magnet and smoke and refreshes the health bar from the controller. It then
        /// swaps the playing canvas for the menu with the end panel and clears brake and boost so
        /// the next run starts without stale input. Last, it sets MENU mode and removes the
        /// spawners.
        /// </summary>
        void m_rocketController_EndGameEvent(GameTaxonomy.ENDGAME type)
        {
            particleSystemMagnet.Stop();
            magnetParticle.SetActive(false);
            ManagerController.Instance.GetRocketController().ActivateMagnet(false);
            particleSystemSmokeTrail.Stop();
            m_rocketController.UpdateHealth(0);
            UpdateHealthBar(m_rocketController.GetCurrentHealth());
            CanvasPlaying.SetActive(false);
            CanvasMenu.SetActive(true);
            EndGamePanel.SetActive(true);
            m_Brake = false;
            m_useBoosters = false;
            ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.MENU;
            ManagerController.Instance.GetSpawnerController().RemoveSpawners();
        }

        /// <summary>
        /// Shows the sum of both values; 10 and 3 give "Money: 13".
        /// </summary>
        void Instance_OnTotalMoneyRoundEvent(int totalMoney, int howMuch)
        {
            MoneyText.text = "Money: " + (totalMoney + howMuch);
        }

        void FixedUpdate()
        {
            // Wait Before Play !!!
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.WAIT_BEFORE_PLAY &&
                ManagerController.Instance.JustChangedPlayerState())
            {
                // JustChangedPlayerState marks the first step after entering the wait state;
                // clearing it makes the start time be recorded only once.
                delayStartTime = Time.time;
                ManagerController.Instance.ResetJustChangedPlayerState();
            }
            // With StartDelay 3 and the wait entered at t=10, the first step with Time.time of at
            // least 13 switches to PLAYING, and the startup block runs later in that same step.
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.WAIT_BEFORE_PLAY &&
                Time.time - delayStartTime >= StartDelay)
            {
                ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
                delayStartTime = 0; // Reinit delay.
                ResetRocketControllerComponents();
            }

            // We need to execute the FixedUpdate method while we are in some state!
            if (ManagerController.Instance.PlayerMode !=
                GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                // Any state other than PLAYING rearms the startup block; FINISHED_GAME still steps
                // the physics, with zero axis and the last argument true.
                m_RocketAdjustmentBeforeStart = false;
                if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.FINISHED_GAME)
                {
                    m_rocketController.GetRocketPhysics().UpdatePhysics(0, false, false, false, true);
                }
                return;
            }

            // First PLAYING step: refuels, lights the fire-engine effect, shows the stored money
            // total and turns the magnet off; the physics does not move on this step.
            if (!m_RocketAdjustmentBeforeStart)
            {
                m_rocketController.ResetFuel();
                m_RocketAdjustmentBeforeStart = true;
                
                fireEngineParticle.SetActive(true);

                particleSystemFireEngine.Play();
                m_fireEngineStartTime = Time.time;
                stopFireEngine = false;
                MoneyText.text = "Money: " +
                ManagerController.Instance.GetRocketController().GetTotalMoney();

                m_rocketController.ActivateMagnet(false);
            }
            else
            {
                // On desktop both flags are rebuilt every step from W/Up and S/Down, and both can
                // be true at once; on mobile they come from SetUseBoosters and SetBrake.
                if (m_keyboardOn)
                {
                    m_useBoosters = m_Brake = false;
                    if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
                    {
                        m_useBoosters = true;
                    }

                    if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
                    {
                        m_Brake = true;
                    }
                }
                // Two seconds after startup the engine fire gives way to the smoke trail.
                if (!stopFireEngine && Time.time - m_fireEngineStartTime > 2)
                {
                    particleSystemFireEngine.Stop();
                    particleSystemSmokeTrail.Play();
                    SmokeTrail.SetActive(true);
                    stopFireEngine = true;
                }
                // m_axis is the value LateUpdate computed in the previous frame.
                m_rocketController.GetRocketPhysics().UpdatePhysics(
                    m_axis,
                    m_Brake,
                    m_useBoosters,
                    m_triggerPush,
                    false);
            }
            // Cleared even when physics did not run, so a push raised during the startup step or
            // outside PLAYING is dropped.
            m_triggerPush = false;
        }

        /// <summary>
        /// Does its work only while PLAYING: reads the axis from the strategy, updates FOV with
        /// push false, plays the engine sound, starts the distance refresh when none is pending,
        /// and charges fuel before updating the magnet.
        /// </summary>
        void LateUpdate()
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                m_axis = m_rocketMovement.GetAxis(this.transform,
                    m_Brake, m_useBoosters, UpType, DebugText);
                OnChangeFOVEvent(m_useBoosters, m_Brake, false);
                m_playerAudioCollision.PlayRocketSound();
                // Invoke this very second, instead of having to invoke it 60 times.
                if (m_finishDistance_Corutine)
                {
                    StartCoroutine(UpdateDistanceBar());
                }
                m_rocketController.UpdateFuelConsumption(m_Brake, m_useBoosters);

                m_rocketController.UpdateMagnet(magnetParticle, particleSystemMagnet);
            }
        }

        /// <summary>
        /// Leaving a HOLLAND, JAMAICA or ITALY actor requests a push; the boost particles play only
        /// at graphics detail 1 or above, but the push is requested either way.
        /// </summary>
        void ManageCollisionExit(GameObject other)
        {
            ActorTypeView actorTypeView = other.GetComponent<ActorTypeView>();
            if (actorTypeView != null)
            {
                GameTaxonomy.ACTOR_TYPE type = actorTypeView.GetActorType();
                if (type == GameTaxonomy.ACTOR_TYPE.HOLLAND ||
                    type == GameTaxonomy.ACTOR_TYPE.JAMAICA ||
                    type == GameTaxonomy.ACTOR_TYPE.ITALY )
                {
                    if (ManagerController.Instance.GetSettingsController().GetGraphicsDetails() >= 1)
                    {
                        boostParticle_from_country.transform.position = this.transform.position;
                        boostParticle_from_country.SetActive(true);
                        particleSystemBoostC.Play();

                        boostParticle_from_country2.transform.position = this.transform.position;
                        // localPosition replaces the world position set just above, so this effect
                        // ends at (0, -2.7, 0) in its parent's space.
                        boostParticle_from_country2.transform.localPosition = new Vector3(0f, -2.7f, 0f);
                        boostParticle_from_country2.SetActive(true);
                        particleSystemBoostC2.Play();
                    }
                    StartPush();
                }
            }
        }

        /// <summary>
        /// Looks up the actor type and applies its pickup or damage; actors without ActorTypeView
        /// are ignored, and consumed pickups are deactivated so they fire once.
        /// </summary>
        void ManageCollisionEnterStay(GameObject other)
        {
            ActorTypeView actorTypeView = other.GetComponent<ActorTypeView>();
            if (actorTypeView != null)
            {                
                GameTaxonomy.ACTOR_TYPE type = actorTypeView.GetActorType();

                switch (type)
                {
                    case GameTaxonomy.ACTOR_TYPE.MONEY:
                        m_rocketController.UpdateMoney(this.transform.position, 1, false);
                        other.SetActive(false);
                        m_playerAudioCollision.PlaySoundCollision(GameTaxonomy.ACTOR_TYPE.MONEY);
                        break;
                    case GameTaxonomy.ACTOR_TYPE.BURGER:
                        // Unity's integer Random.Range excludes its upper bound, so burgers and
                        // fuel give 35 to 44.
                        int health = UnityEngine.Random.Range(35, 45);
                        m_rocketController.UpdateHealth(health);
                        m_rocketController.UpdateHealth_UI(health, this.transform.position);
                        UpdateHealthBar(m_rocketController.GetCurrentHealth());
                        other.SetActive(false);
                        m_playerAudioCollision.PlaySoundCollision(GameTaxonomy.ACTOR_TYPE.BURGER);
                        if (ManagerController.Instance.GetSettingsController().GetGraphicsDetails() >= 1)
                        {                            
                            healthParticle.transform.position = this.transform.position;
                            healthParticle.SetActive(true);
                            particleSystemHealth.Play();
                        }
                        break;
                    case GameTaxonomy.ACTOR_TYPE.FUEL:
                        int fuel = UnityEngine.Random.Range(35, 45);
                        m_rocketController.UpdateFuel(fuel);
                        m_rocketController.UpdateFuel_UI(fuel, this.transform.position);
                        other.SetActive(false);
                        m_playerAudioCollision.PlaySoundCollision(GameTaxonomy.ACTOR_TYPE.FUEL);
                        if (ManagerController.Instance.GetSettingsController().GetGraphicsDetails() >= 1)
                        {
                            fuelParticle.transform.position = this.transform.position;
                            fuelParticle.SetActive(true);
                            particleSystemFuel.Play();
                        }
                        break;
                    // Deals damage without sound or particles.
                    case GameTaxonomy.ACTOR_TYPE.POTATO:
                        m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                        UpdateHealthBar(m_rocketController.GetCurrentHealth());
                        other.SetActive(false);
                        break;
                    // The moon ends the run by mode change alone and stays active.
                    case GameTaxonomy.ACTOR_TYPE.MOON:
                        ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.FINISHED_GAME;
                        break;
                    case GameTaxonomy.ACTOR_TYPE.MAGNET:                        
                        m_rocketController.ActivateMagnet(true);
                        other.SetActive(false);
                        m_playerAudioCollision.PlaySoundCollision(GameTaxonomy.ACTOR_TYPE.MAGNET);
                        if (ManagerController.Instance.GetSettingsController().GetGraphicsDetails() >= 1)
                        {
                            magnetParticle.transform.position = transform.position;
                            magnetParticle.SetActive(true);
                            particleSystemMagnet.Play();
                        }
                        break;
                    default:
                        // Boost countries and NORTH_COREEA take no damage here, but every type in
                        // this branch still plays its collision sound; the boost itself comes on
                        // exit.
                        if (type != GameTaxonomy.ACTOR_TYPE.HOLLAND &&
                        type != GameTaxonomy.ACTOR_TYPE.JAMAICA &&
                        type != GameTaxonomy.ACTOR_TYPE.ITALY &&
                        type != GameTaxonomy.ACTOR_TYPE.NORTH_COREEA)
                        {
                            CustomDamage(type);
                            if (ManagerController.Instance.GetSettingsController().GetGraphicsDetails() >= 1)
                            {
                                hitParticle.transform.position = this.transform.position;
                                hitParticle.SetActive(true);
                                particleSystemHit.Play();
                            }
                        }                            
                        m_playerAudioCollision.PlaySoundCollision(type);
                        break;
                }
            }
        }

        /// <summary>
        /// Looks up the health change for each hostile country. CANADA, CHINA and SWEDEN also call
        /// the camera controller's Collision, GERMANY also calls UpdateMoney with the flag true,
        /// and GREECE takes one money instead of health. Unlisted types change nothing, but the
        /// health bar is still refreshed.
        /// </summary>
        void CustomDamage(GameTaxonomy.ACTOR_TYPE actor)
        {
            switch (actor)
            {
                case GameTaxonomy.ACTOR_TYPE.BELGIUM:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.BRAZIL:
                    m_rocketController.UpdateHealth(SMALL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.CANADA:
                    ManagerController.Instance.GetCameraController().Collision();
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.CANADA_2:
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.CHINA:
                    ManagerController.Instance.GetCameraController().Collision();
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.ESTONIA:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.FINLAND:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.FRANCE:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.GERMANY:
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    m_rocketController.UpdateMoney(this.transform.position, 1, true);
                    break;
                case GameTaxonomy.ACTOR_TYPE.GREAT_BRITAIN:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.GREECE:
                    m_rocketController.UpdateMoney(this.transform.position, -1, false);
                    break;
                case GameTaxonomy.ACTOR_TYPE.JAPAN:
                    m_rocketController.UpdateHealth(SMALL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.LATVIA:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.MEXICO:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.ROMANIA:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.RUSSIA:
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.RUSSIA_2:
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.SERBIA:
                    m_rocketController.UpdateHealth(SMALL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.SPAIN:
                    m_rocketController.UpdateHealth(SMALL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.SOUTH_AFRICA:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.SWEDEN:
                    ManagerController.Instance.GetCameraController().Collision();
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.SWITZERLAND:
                    m_rocketController.UpdateHealth(SMALL_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.USA:
                    m_rocketController.UpdateHealth(HUGE_DAMAGE);
                    break;
                case GameTaxonomy.ACTOR_TYPE.USA_2:
                    m_rocketController.UpdateHealth(NORMAL_DAMAGE);
                    break;
                default:
                    break;
            }
            UpdateHealthBar(m_rocketController.GetCurrentHealth());
        }

        /// <summary>
        /// Physics collisions and triggers share the same handlers, and each acts only while
        /// PLAYING.
        /// </summary>
        private void OnCollisionEnter2D(Collision2D other)
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                ManageCollisionEnterStay(other.gameObject);
            }
        }

        private void OnCollisionExit2D(Collision2D other)
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                ManageCollisionExit(other.gameObject);
            }
        }


        private void OnTriggerEnter2D(Collider2D other)
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                ManageCollisionEnterStay(other.gameObject);
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                ManageCollisionExit(other.gameObject);
            }
        }

        /// <summary>
        /// Fill is current over initial health; 60 of 200 gives 0.3, and Color.Lerp clamps its
        /// factor to between 0 and 1 for the colour.
        /// </summary>
        public void UpdateHealthBar(float val)
        {
            float fillPercent = val / m_rocketController.GetInitialHealth();
            HealthBarSlider.value = fillPercent;
            HealthBarFill.color = Color.Lerp(MinHealthColor, MaxHealthColor, fillPercent);
        }

        /// <summary>
        /// KM is Y times MOON_DISTANCE over the bar's maxValue, truncated, with negatives shown as
        /// 0; maxValue 1000 and Y 250 give 96100. The bar itself takes raw Y, and the two-second
        /// wait limits refreshes to one per two seconds.
        /// </summary>
        public IEnumerator UpdateDistanceBar()
        {
            m_finishDistance_Corutine = false;

            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                int km = (int)(m_rocketController.GetPositionY() * MOON_DISTANCE / DistanceBar.maxValue);
                if (km < 0)
                {
                    km = 0;
                }
                DistanceText.text = "KM: " + km;
                DistanceBar.value = m_rocketController.GetPositionY();
            }
            yield return new WaitForSeconds(2);
            m_finishDistance_Corutine = true;
        }

        public void ResetCameraPosition(Vector2 position)
        {
            // Moves the camera only in x and y and keeps its own z.
            MainCamera.transform.position = new Vector3(position.x, position.y, MainCamera.transform.position.z);
        }

        /// <summary>
        /// Public hooks for UI buttons; SetAxis needs a movement strategy to be set already.
        /// </summary>
        public void StartPush() { m_triggerPush = true; }
        public void SetUseBoosters(bool useBoosters) { m_useBoosters = useBoosters; }
        public void SetBrake(bool brake) { m_Brake = brake; }
        public void SetAxis(float axis) { m_rocketMovement.SetAxis(axis); }
    }
}

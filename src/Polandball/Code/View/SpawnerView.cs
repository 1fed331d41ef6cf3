/*
 * Spawns, recycles and removes gameplay actors on behalf of SpawnerController. Start maps each
 * prefab to its actor type and subscribes to the controller's spawn and remove events. Outside the
 * menu, Update alternates two timed phases. A cleanup phase respawns or destroys out-of-range or
 * inactive actors. A spawn phase sends the controller a radius based on the screen and then runs
 * its Update, which may raise spawn events back into this class.
 */
using System.Collections.Generic;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using System.Linq;

namespace Polandball.Code.View
{
    internal class SpawnerView : MonoBehaviour
    {
        [SerializeField]
        private Camera Camera;
        [SerializeField]
        private GameObject[] Objects;

        private SpawnerController m_spawnerController;
        /// <summary>
        /// Maps each actor type to its prefab. If two prefabs report the same type, the later one
        /// in Objects replaces the earlier one.
        /// </summary>
        private Dictionary<GameTaxonomy.ACTOR_TYPE, GameObject> m_gameObjects = new Dictionary<GameTaxonomy.ACTOR_TYPE, GameObject>();
        private List<GameObject> m_instantiatedActors = new List<GameObject>();
        private Rigidbody2D m_rocketRigidBody;
        /// <summary>
        /// This field only holds the result of the lookup during cleanup.
        /// </summary>
        NPCMovementView m_npcMovement;
        private CameraView m_cameraView;

        private const float CLEANUP_DELAY = 0.8f;

        private float m_lastSpawnTime;
        private float m_lastCleanupTime;
        private bool m_resetReady;

        private void Start()
        {
            m_rocketRigidBody = ManagerController.Instance.GetRocketController().GetRigidBody();

            m_spawnerController = ManagerController.Instance.GetSpawnerController();
            // The controller receives the rocket's rigidbody before any spawn pass runs, since
            // this happens in Start.
            m_spawnerController.SetRocketRigidbody(m_rocketRigidBody);
            m_spawnerController.OnSpawnActorEvent += Instance_OnSpawnActorEvent;
            m_spawnerController.OnSpawnActorChildEvent += Instance_OnSpawnActorChildEvent;
            m_spawnerController.OnRemoveActorsEvent += Instance_OnRemoveActorsEvent;

            for (int actorIndex = 0; actorIndex < Objects.Count(); actorIndex ++)
            {
                GameObject prefab = Objects[actorIndex];
                // Every prefab in Objects needs an ActorTypeView component, or this call throws.
                GameTaxonomy.ACTOR_TYPE actorType = prefab.GetComponent<ActorTypeView>().GetActorType();
                m_gameObjects[actorType] = prefab;
            }

            m_cameraView = Camera.GetComponent<CameraView>();
        }

        private void Update()
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU)
            {
                return;
            }

            // Cleanup runs once CLEANUP_DELAY has passed since the last spawn pass, then
            // m_resetReady holds the spawn pass back for 0.2 seconds more, so one cycle takes at
            // least 1 second.
            if (!m_resetReady && Time.time - m_lastSpawnTime > CLEANUP_DELAY)
            {
                // The loop runs backwards so that RemoveAt does not shift the items still waiting
                // to be visited.
                for (int actorIndex = m_instantiatedActors.Count - 1; actorIndex >= 0 ; actorIndex--)
                {
                    GameObject actor = m_instantiatedActors[actorIndex];
                    // Actors that were deactivated, for example after being hit, are handled here
                    // the same way as actors that moved out of range.
                    if (m_spawnerController.IsObjectOutOfRange(actor.transform.position) || !actor.activeInHierarchy)
                    {
                        GameTaxonomy.ACTOR_TYPE actorType = actor.GetComponent<ActorTypeView>().GetActorType();
                        // When the controller asks for a respawn, the actor is reused at a new
                        // position with its motion cleared. Otherwise it is removed from the list
                        // and destroyed.
                        if (m_spawnerController.IsRespawnRequired(actorType))
                        {
                            //reset actor
                            actor.transform.position = m_spawnerController.ComputeNewSpawnPosition();
                            actor.transform.rotation = Quaternion.identity;
                            actor.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                            actor.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                            actor.SetActive(true);     //in case the game object was deactivated
                            if ((m_npcMovement = actor.GetComponent<NPCMovementView>()) != null)
                                m_npcMovement.ResetNPC();
                        }
                        else
                        {
                            //delete actor
                            m_instantiatedActors.RemoveAt(actorIndex);
                            Destroy(actor);
                        }
                    }
                }
                m_lastCleanupTime = Time.time;

                m_resetReady = true;
            }

            if (m_resetReady && Time.time - m_lastCleanupTime > 0.2f)
            {
                // The radius is the distance from the rocket to the world point at the viewport's
                // top-right corner, at a depth of the negated camera zoom. It therefore grows as
                // the camera zooms out.
                Vector3 screenVector = Camera.ViewportToWorldPoint(new Vector3(1f, 1f, -m_cameraView.GetCameraZoom()));
                Vector3 rocketVector = new Vector3(m_rocketRigidBody.transform.position.x, m_rocketRigidBody.transform.position.y, 0f);
                float radius = Vector3.Distance(rocketVector, screenVector);
                m_spawnerController.SetRadius(radius);
                // SetRadius must come before Update so that this spawn pass uses the current
                // screen size.
                m_spawnerController.Update();

                m_resetReady = false;
                m_lastSpawnTime = Time.time;
            }
        }

        /// <summary>
        /// Returns the live list itself, so callers see and affect later spawns and removals.
        /// </summary>
        public List<GameObject> GetInstantiatedActors()
        {
            return m_instantiatedActors;
        }

        private void Instance_OnSpawnActorEvent(GameTaxonomy.ACTOR_TYPE actorType, Vector3 position)
        {
            // Actor types with no registered prefab are ignored, and the actor count is not
            // increased for them.
            if (m_gameObjects.ContainsKey(actorType))
            {
                GameObject objectToSpawn = m_gameObjects[actorType];
                GameObject instantiatedObject = Instantiate(objectToSpawn);
                instantiatedObject.SetActive(true);
                instantiatedObject.transform.position = position;
                m_instantiatedActors.Add(instantiatedObject);
                m_spawnerController.IncreaseActorCount(actorType);
            }
        }

        private void Instance_OnSpawnActorChildEvent(GameTaxonomy.ACTOR_TYPE actorType, Vector3 position, Vector3 direction, float forceMagnitude)
        {
            if (m_gameObjects.ContainsKey(actorType))
            {
                GameObject objectToSpawn = m_gameObjects[actorType];

                GameObject instantiatedObject = Instantiate(objectToSpawn);
                instantiatedObject.SetActive(true);
                instantiatedObject.transform.position = position;
                // The child starts with a single force of direction times forceMagnitude, so a
                // non-normalized direction also scales the push.
                instantiatedObject.GetComponent<Rigidbody2D>().AddForce(direction * forceMagnitude);
                m_instantiatedActors.Add(instantiatedObject);
                m_spawnerController.IncreaseActorCount(actorType);
            }
        }

        /// <summary>
        /// Destroys every tracked actor, including inactive ones, and empties the list.
        /// </summary>
        void Instance_OnRemoveActorsEvent()
        {
            foreach (GameObject actor in m_instantiatedActors)
            {
                Destroy(actor);
            }
            m_instantiatedActors.Clear();
        }
    }
}

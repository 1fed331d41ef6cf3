/*
 * Moves an NPC each frame while the game is PLAYING, according to one serialized movement type.
 * Enabling caches the rocket and rigidbody through the base class, and ResetNPC randomizes speed,
 * aim and timers. Collision callbacks then change flags that the behaviours read, such as pausing
 * the follower or stopping the pull. Most behaviours push the NPC's own rigidbody, but the
 * gravitational pull pushes the rocket's. RANDOM and TOTALLY_RANDOM share one timer, duration and
 * direction.
 */
using UnityEngine;
using Polandball;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Controller;

namespace Polandball.Code.View
{
    /// <summary>
    /// Handles the monster's movement behaviors.
    /// This can be considered as a template that will
    /// be used as a starting point of something similar to.
    /// </summary>
    public class NPCMovementView : NPCView
    {
        /// <summary>
        /// The enum defaults to its zero value, so an unset MovementType is LINEAR. NONE and OTHER
        /// have no case and fall to the logging default every frame.
        /// </summary>
        public enum MOVEMENT_TYPE
        {
            NONE = -1,
            LINEAR,
            FOLLOW_ROCKET,
            OTHER,
            RANDOM,
            GRAVITATE_AROUND,
            STATIC,
            KAMIKAZE,
            GRAVITATIONAL_PULL,
            FRIENDLY_BOOST,
            TOTALLY_RANDOM
        }
        /// <summary>
        /// Scales the totally random push by 0.4 when true.
        /// </summary>
        [SerializeField]
        private bool Attenuated = true;
        /// <summary>
        /// Distance in world units within which the pull builds and acts on the rocket.
        /// </summary>
        [SerializeField]
        private float GravitationalPullRadius = 5.0f;
        [SerializeField]
        private MOVEMENT_TYPE MovementType;
        /// <summary>
        /// Adds random wandering to the boost and pull types. In the follow type it replaces the
        /// idle mid-range step with RandomBehaviour.
        /// </summary>
        [SerializeField]
        private bool AlsoTotallyRandom;

        /// <summary>
        /// Speed in units per second for LINEAR, drawn from 0.5 to 3 on each reset.
        /// </summary>
        private float m_forceModifier;
        private float m_randomModifier;
        private float m_speedFactor;
        private Vector3 m_velocity = new Vector3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// Travel direction for LINEAR, applied in local space by Translate, so it follows the
        /// NPC's own x axis.
        /// </summary>
        private Vector3 LinearArbitraryDirection = new Vector3(1.0f, 0.0f, 0.0f);
        private Vector3 m_direction;
        private float m_rocketMagnitude;


        /// <summary>
        /// The start time, duration and direction here are shared by RandomBehaviour and
        /// TotallyRandomBehaviour, so the latter's 1 to 4 s durations also apply to the former.
        /// </summary>
        private float m_startRandomDirectionTime = 0.0f;
        private float m_randomDuration = 2.0f;         // the orientation lasts for these X seconds
        private Vector3 m_randomDirection = Vector3.zero;
        private const float CLOSE_TO_ROCKET_DURATION = 3.0f;

        // Kamikaze purposes
        private Vector3 m_kamikazeDirection;

        // Gravitational pull behaviour
        private float m_gravitationalPullIntensity = 0.0f;
        /// <summary>
        /// Cleared for good on a player collision; only ResetNPC turns the pull back on.
        /// </summary>
        private bool m_canPull = true;

        // Boost friendly monster
        private float m_rotationStartTime = 0.0f;
        private float m_rotationDuration = 0.0f;
        private float m_rotationSpeed = 0.0f;
        private bool m_boostRotation = false;

        // follow rocket behaviour
        private bool m_canFollow = true;
        /// <summary>
        /// Time of the last collision, from which the follow pause is measured.
        /// </summary>
        private float m_pauseFollowStartTime = 0.0f;
        private const float PAUSE_FOLLOW_DURATION = 7.7f;

        public void OnEnable()
        {
            GetBaseVariables();
            ResetNPC();
        }

        /// <summary>
        /// Draws new per-spawn randomness. It must run after GetBaseVariables, because it reads the
        /// rocket transform.
        /// </summary>
        public void ResetNPC()
        {
            // Randomize stuff
            m_forceModifier = Random.Range(.5f, 3.0f);
            m_startRandomDirectionTime = Time.time;
            // Aims at the rocket with an integer offset of -100 to 99 per axis scaled by 0.2, so
            // up to about 20 units off before normalizing.
            m_randomDirection = m_rocketTransform.position - transform.position + 
                                new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0) * .2f;
            m_randomDirection.Normalize();

            // KamiKaze behaviour
            m_kamikazeDirection = (m_rocketTransform.position - transform.position + Vector3.up*Random.Range(-50,50)).normalized;

            // Gravitational Pull behaviour
            m_gravitationalPullIntensity = 0.0f;
            m_canPull = true;

            // Boost friendly monster
            m_boostRotation = false;

            // follow rocket behaviour
            m_canFollow = true;
        }

        /// <summary>
        /// Starts the boost spin only for a FRIENDLY_BOOST NPC touched by the player's trigger; a
        /// restart sets the spin speed back to zero.
        /// </summary>
        void OnTriggerEnter2D(Collider2D col)
        {
            if (col.gameObject.GetComponent<ActorTypeView>() != null)
            {
                if (MovementType == MOVEMENT_TYPE.FRIENDLY_BOOST && 
                    col.gameObject.GetComponent<ActorTypeView>().GetActorType() == GameTaxonomy.ACTOR_TYPE.PLAYER)
                {
                    m_boostRotation = true;
                    m_rotationSpeed = 0f;
                }
            }
        }

        void OnTriggerExit2D(Collider2D col)
        {
        }

        /// <summary>
        /// A player hit stops the pull; any hit, from any actor, starts the follow pause.
        /// </summary>
        void OnCollisionEnter2D(Collision2D col)
        {
            if (col.gameObject.GetComponent<ActorTypeView>() != null)
            {
                if (col.gameObject.GetComponent<ActorTypeView>().GetActorType() == GameTaxonomy.ACTOR_TYPE.PLAYER)
                {
                    m_canPull = false;

                }
            }

            // NO MATTER WHAT "FOLLOW" BEHAVIOUR IS SET, THE FOLLOW BEHAVIOUR WILL WAIT PAUSE_FOLLOW_DURATION SECONDS
            m_canFollow = false;
            m_pauseFollowStartTime = Time.time;
        }

        protected override void Update()
        {
            base.Update();
            
            // Outside PLAYING this script applies no movement.
            if (m_PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                // Distance is computed once here and passed to the pull and follow behaviours.
                float distance = Vector3.Distance(transform.position, m_rocketTransform.position);

                switch (MovementType)
                {
                    case MOVEMENT_TYPE.FRIENDLY_BOOST:
                        FriendlyBoostBehaviour();
                        if (AlsoTotallyRandom)
                        {
                            TotallyRandomBehaviour(Attenuated);
                        }
                        break;
                    case MOVEMENT_TYPE.GRAVITATIONAL_PULL:
                        GravitationalPullBehaviour(distance);
                        if (AlsoTotallyRandom)
                        {
                            TotallyRandomBehaviour(Attenuated);
                        }
                        break;
                    case MOVEMENT_TYPE.KAMIKAZE:
                        KamikazeBehaviour();
                        break;
                    case MOVEMENT_TYPE.LINEAR:
                        LinearBehaviour();
                        break;
                    case MOVEMENT_TYPE.STATIC:
                        // Do nothing?!
                        break;
                    case MOVEMENT_TYPE.RANDOM:
                        RandomBehaviour();
                        break;


                    /** @note: FOLLOW BEHAVIOUR WONT FOLLOW THE ROCKET FOR PAUSE_FOLLOW_DURATION SECONDS AFTER COLLIDING WITH IT */
                    case MOVEMENT_TYPE.FOLLOW_ROCKET:
                        // After any collision the follower only turns to face the rocket, without
                        // force, for 7.7 s.
                        if (m_canFollow)
                        {
                            // CAN FOLLOW
                            FollowRocketBehaviour(distance);
                        }
                        else
                        {
                            // HAS JUST COLLIDED WITH THE ROCKET. 
                            // WAIT SOME TIME BEFORE CONTINUE FOLLOWING THE ROCKET
                            if (Time.time - m_pauseFollowStartTime >= PAUSE_FOLLOW_DURATION)
                            {
                                // NO LONGER BLOCKED
                                m_canFollow = true;
                            }

                            // LOOK TOWARDS THE ROCKET!
                            m_direction = m_rocketTransform.position - transform.position;
                            m_direction.Normalize();
                            m_currentRigidBody.transform.up = m_direction;
                        }
                        break;
                    case MOVEMENT_TYPE.GRAVITATE_AROUND:
                        GravitateAroundBehaviour();
                        break;
                    case MOVEMENT_TYPE.TOTALLY_RANDOM:
                        TotallyRandomBehaviour(Attenuated);
                        break;
                    default:
                        Debug.Log("Invalid movement type! Please set up a proper movement type in the editor.");
                        break;
                }
                
            }
        }

        /// <summary>
        /// Rotate the NPC to provide more fuel for the rocket.
        /// </summary>
        private void FriendlyBoostBehaviour()
        {
            // Rotation speed is added to z once per frame, not scaled by time, while the speed
            // itself grows at 30.5 per second. Past 100, about 3.3 s in, the spin stops and
            // rotation snaps back to identity.
            if (m_boostRotation)
            {
                Vector3 angles = transform.rotation.eulerAngles;
                angles.z += m_rotationSpeed;
                m_rotationSpeed += 30.5f*Time.deltaTime;
                transform.rotation = Quaternion.Euler(angles);
                if (m_rotationSpeed > 100f)
                {
                    m_boostRotation = false;
                    m_rotationSpeed = 0f;
                    transform.rotation = Quaternion.identity;
                }
            }
        }

        /// <summary>
        /// Stay still waiting for the rocket to get close to this.
        /// As soon as the rocket gets too close, attract the rocket towards this NPC.
        /// Effect multiplayer by 2.
        /// </summary>
        private void GravitationalPullBehaviour(float distance)
        {
            // If the NPC has not collided with the player (this is important),
            // then updates the gravitational pull effect.
            if (m_canPull)
            {
                // Intensity builds at 22000 per second up to twice the rocket's total force; with
                // a cap of 4000 this takes about 0.18 s.
                if (distance < GravitationalPullRadius)
                {
                    // Change the intensity of the pull effect
                    float maxIntensity = 2f*ManagerController.Instance.GetRocketController().GetRocketPhysics().TotalRocketForce().magnitude;
                    m_gravitationalPullIntensity += 22000f*Time.deltaTime;
                    if (m_gravitationalPullIntensity > maxIntensity)
                    {
                        m_gravitationalPullIntensity = maxIntensity;
                    }

                }
                else
                {
                    // Outside the radius no force is applied, so this decay only makes the next
                    // approach start again from a lower intensity.
                    m_gravitationalPullIntensity -= 22000f * Time.deltaTime;
                    if (m_gravitationalPullIntensity < 0)
                    {
                        m_gravitationalPullIntensity = 0.0f;
                    }
                }
                if (distance < GravitationalPullRadius)
                {
                    

                    // Force points from the rocket toward this NPC, so the rocket is drawn in.
                    Vector3 direction = transform.position - m_rocketTransform.position;
                    direction.Normalize();
                    m_rocketRigidBody.AddForce(direction* m_gravitationalPullIntensity);

                    Debug.DrawLine(transform.position, m_rocketTransform.position);
                }
            }
        }

        /// <summary>
        /// Rotate towards the rocket, and try to make contact with it.
        /// </summary>
        private void KamikazeBehaviour()
        {
            // The direction was fixed in ResetNPC from the rocket's position at that time plus a
            // vertical offset of -50 to 49 units. The NPC therefore keeps to one line even if the
            // rocket moves, and each frame adds a new random force of 50 to 149.
            m_currentRigidBody.transform.up = m_kamikazeDirection;
            m_currentRigidBody.AddForce(Random.Range(50, 150) * m_kamikazeDirection);
        }

        /// <summary>
        /// Move the NPC like if it was a projectile.
        /// </summary>
        private void LinearBehaviour()
        {
            transform.Translate(LinearArbitraryDirection * m_forceModifier * Time.deltaTime);
        }

        /// <summary>
        /// Moves in a complete random orientation with a random force
        /// </summary>
        private void RandomBehaviour()
        {
            // Every m_randomDuration seconds, re-aim at the rocket with an offset of up to about
            // 30 units per axis; the push of 100 to 199 is drawn every frame.
            if (Time.time - m_startRandomDirectionTime > m_randomDuration)
            {
                m_startRandomDirectionTime = Time.time;
                m_randomDirection = m_rocketTransform.position - transform.position +
                                    new Vector3(Random.Range(-100, 100),Random.Range(-100, 100), 0) * .3f;
                m_randomDirection.Normalize();
            }
            m_currentRigidBody.AddForce(m_randomDirection * Random.Range(100, 200));
        }

        /// <summary>
        /// Move towards the rocket's position, like a follower.
        /// </summary>
        private void FollowRocketBehaviour(float distance)
        {
            m_direction = m_rocketTransform.position - transform.position;
            m_direction.Normalize();
            m_rocketMagnitude = ManagerController.Instance.GetRocketController().GetRigidBody().velocity.magnitude;
            // Force scales with the rocket's speed: at speed 4 it lies between 8 and 60, and a
            // stationary rocket gives zero.
            m_randomModifier = Random.Range(m_rocketMagnitude*2, m_rocketMagnitude*15);
            m_speedFactor = m_randomModifier;
            m_velocity = m_direction * m_speedFactor;
            m_currentRigidBody.transform.up = m_direction;

            // Beyond 11 units the NPC is pushed toward the rocket. From 3.5 to 11 units it wanders
            // or only draws a line. Under 3.5 it adds no force and just faces the rocket.
            if (distance < 11f)
            {
                if (distance<3.5f)
                {
                    Debug.DrawLine(transform.position, m_rocketTransform.position, Color.red);
                }
                else if (AlsoTotallyRandom)
                {
                    RandomBehaviour();
                    Debug.DrawLine(transform.position, m_rocketTransform.position, Color.blue);
                }
                else
                {
                    GravitateAroundBehaviour();
                    Debug.DrawLine(transform.position, m_rocketTransform.position, Color.green);
                }
                
            }
            else
            {
                m_currentRigidBody.AddForce(m_velocity);
            }
        }

        /// <summary>
        /// Adds no force; it only draws m_direction, as last set by the follow code, for debugging.
        /// </summary>
        private void GravitateAroundBehaviour()
        {
            Debug.DrawLine(transform.position, transform.position + m_direction, Color.black);
        }

        /// <summary>
        /// Completely random. Does nothing but change its direction once in a while.
        /// </summary>
        private void TotallyRandomBehaviour(bool attenuated)
        {
            if (Time.time - m_startRandomDirectionTime > m_randomDuration)
            {
                m_startRandomDirectionTime = Time.time;
                // The integer Range excludes the upper bound, so durations are 1 to 4 whole
                // seconds.
                m_randomDuration = Random.Range(1, 5);
                // Unlike RandomBehaviour, this direction ignores the rocket's position.
                m_randomDirection = new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), 0) * .2f;
                m_randomDirection.Normalize();
            }
            // Push of 20 to 149 each frame, or 8 to 59.6 when attenuated.
            m_currentRigidBody.AddForce(m_randomDirection * Random.Range(20, 150) * (attenuated? .4f:1f));
        }
    }
}

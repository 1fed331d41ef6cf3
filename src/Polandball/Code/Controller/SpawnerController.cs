/*
 * Decides when and where actors and clouds appear around a rocket, and raises events so listeners
 * create or remove the objects; it never instantiates anything itself. SetRocketRigidbody and
 * SetRadius must be called before Update or any position or range check, because all of them read
 * the rocket body and scale distances by the radius. Two per-type arrays drive spawning. Live
 * counts change only through IncreaseActorCount and DecreaseActorCount, and caps are set by height
 * bands in UpdateActorCounter. Update compares the two each frame and spawns types below their
 * cap, and RemoveSpawners resets counts, caps and bands for a new run.
 */
using UnityEngine;

namespace Polandball.Code.Controller
{
	public class SpawnerController 
	{
		public delegate void SpawnActorDelegate(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType , Vector3 position);
		public delegate void SpawnActorChildDelegate(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType , Vector3 position, Vector3 direction, float forceMagnitude);

		public delegate void RemoveActorsDelegate();

		public delegate void SpawnCloudDelegate(Vector3 position);

		public event SpawnActorDelegate OnSpawnActorEvent;
		public event SpawnActorChildDelegate OnSpawnActorChildEvent;
		public event SpawnCloudDelegate OnSpawnCloudEvent;

		public event RemoveActorsDelegate OnRemoveActorsEvent;

		public delegate void RemoveSpawner();

		/// <summary>
		/// Half-width in degrees of the spawn sector on either side of the rocket's heading.
		/// </summary>
		private const float SPAWN_ANGLE = 90f;
		/// <summary>
		/// Distances in this group are multiples of m_radius. With a radius of 2, actors appear 3
		/// to 7.4 units away and count as out of range beyond 8.
		/// </summary>
		private const float DESTROY_DISTANCE = 4f;
		private const float MIN_SPAWN_DISTANCE = 1.5f;
		private const float MAX_SPAWN_DISTANCE = 3.7f;

		/// <summary>
		/// Upper limit on spawns during one timed pass of Update; types spawned outside that pass
		/// do not count toward it.
		/// </summary>
		private const int MAX_SPAWNS_PER_UPDATE = 7;
		/// <summary>
		/// Rocket height that must be exceeded before any cloud is spawned.
		/// </summary>
		private const float CLOUD_HEIGHT_THRESHOLD = 25f;
		private const float CLOUD_MIN_SPAWN_DISTANCE = 2.5f;
		private const float CLOUD_MAX_SPAWN_DISTANCE = 3.1f;
		/// <summary>
		/// Seconds between timed passes of Update.
		/// </summary>
		private float m_timeBetweenSpawns = 5.0f;
		private float m_spawnStartTime;

		/// <summary>
		/// Live count per actor type, indexed by the ACTOR_TYPE value.
		/// </summary>
		private int[] m_actorCount = new int[(int)Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.NUM_TOTAL_ACTORS];
		/// <summary>
		/// Cap per actor type; a type spawns only while its live count is below this.
		/// </summary>
		private int[] m_maxActorCount = new int[(int)Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.NUM_TOTAL_ACTORS];

		private float m_radius;

		private Rigidbody2D m_rocketRigidBody;

		/// <summary>
		/// SPAWN_THRESHOLD_NONE is -1, so THRESHOLD_1 is 0 and THRESHOLD_MAX is 4, which sizes the
		/// two band arrays to four entries.
		/// </summary>
		private enum SPAWN_THRESHOLD
		{
			SPAWN_THRESHOLD_NONE = -1,
			THRESHOLD_1,
			THRESHOLD_2,
			THRESHOLD_3,
			THRESHOLD_4,
			THRESHOLD_MAX
		}
		/// <summary>
		/// Upper rocket height of each band, and whether that band's cap setup has already run.
		/// </summary>
		int[] m_thresholdDistance = new int[(int)SPAWN_THRESHOLD.THRESHOLD_MAX];
		bool[] m_thresholdDone = new bool[(int)SPAWN_THRESHOLD.THRESHOLD_MAX];

		public SpawnerController()
		{
			// Starting the timer here delays the first timed pass until m_timeBetweenSpawns
			// seconds after construction.
			m_spawnStartTime = Time.time;
			m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_1] = 500;
			m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_2] = 1000;
			m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_3] = 1500;
			m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_4] = 5000;

			for (int i = 0; i < (int)SPAWN_THRESHOLD.THRESHOLD_MAX; ++i)
			{
				m_thresholdDone[i] = false;
			}

		}

		public void Update()
		{
			if (ManagerController.Instance.PlayerMode == Code.Model.Taxonomy.GameTaxonomy.PLAYER_MODE.PLAYING)
			{
				int iSpawnCounter = 0;

				// Unity returns a zero vector when normalizing a zero velocity, so a resting
				// rocket spawns nothing below.
				Vector3 velocityDirection = m_rocketRigidBody.velocity.normalized;
				// Band caps are refreshed on every playing frame, before either spawn step reads
				// them.
				UpdateActorCounter();
				if (velocityDirection.magnitude > 0)
				{
					if (Time.time - m_spawnStartTime >= m_timeBetweenSpawns)
					{
						m_spawnStartTime = Time.time;
						// Walks types in enum order and spawns one of each type below its cap,
						// skipping the five types handled further down. If ten types qualify, only
						// the first seven spawn this pass.
						for (int eType = 0; eType < m_actorCount.Length; ++eType)
						{

							if (eType == (int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MONEY
								|| eType == (int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.FUEL
								|| eType == (int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BURGER
								|| eType == (int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.CLOUD
								|| eType == (int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MAGNET )
							{
								continue;
							}

							if (m_actorCount[eType] < m_maxActorCount[eType])
							{
								SpawnActor((Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE)eType);
								++iSpawnCounter;
							}

							if (iSpawnCounter >= MAX_SPAWNS_PER_UPDATE)
							{
								break;
							}
						}
					}

					// These types are checked every frame, not on the timer. Because counts change
					// only through IncreaseActorCount, a type below its cap is spawned again each
					// frame until a listener raises its count.
					if (m_actorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MONEY] < m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MONEY])
					{
						SpawnActor(Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MONEY);
					}

					if (m_actorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BURGER] < m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BURGER])
					{
						SpawnActor(Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BURGER);
					}

					if (m_actorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MAGNET] < m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MAGNET])
					{
						SpawnActor(Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MAGNET);
					}

					if (m_actorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.FUEL] < m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.FUEL])
					{
						SpawnActor(Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.FUEL);
					}

					if (m_actorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.CLOUD] < m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.CLOUD])
					{
						if(m_rocketRigidBody.transform.position.y > CLOUD_HEIGHT_THRESHOLD)
						{
							SpawnCloud();
						}
					}
				}
			}
			else
			{
				// Keeping the timer at the current time while not playing makes the timed pass
				// wait a full interval after play resumes.
				m_spawnStartTime = Time.time;
			}
		}



		/// <summary>
		/// Zeroes every cap and leaves live counts as they are.
		/// </summary>
		public void ResetSpawnCounter()
		{
			for (int i = 0; i < m_actorCount.Length; ++i)
			{
				m_maxActorCount[i] = 0;
			}
		}

		public void SetStaticActorCounter()
		{

		    // This runs last in every band setup, so the types listed here always end with these
		    // caps.
		    m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.CLOUD] = 40;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MONEY] = 10;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BURGER] = 5;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.FUEL] = 6;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.MAGNET] = 2;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BIRD] = 1;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLANE_SMALL_FIGHTER_R] = 1;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLANE_LIGHT_FIGHTER] = 1;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLANE_DC_2] = 1;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.DRAGON] = 1;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.GUARDIAN_OF_HEAVEN] = 1;
			m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.DERPY_HOOVES] = 1;
		}

		/// <summary>
		/// Each pass draws an index in [0, ACTOR_NPC_COUNT). Only a type whose cap is still 0 is
		/// set to 1 and counted, so a draw that hits an already capped type is simply repeated. A
		/// numNPCs of zero or less does nothing.
		/// </summary>
		public void SetRandomNPCs(int numNPCs)
		{
			while (numNPCs > 0)
			{
				int random = Random.Range(0, (int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.ACTOR_NPC_COUNT);
				if (m_maxActorCount[random] == 0)
				{
					m_maxActorCount[random] = 1;
					--numNPCs;
				}
			}
		}

		/// <summary>
		/// Picks the band holding the rocket's height and runs that band's cap setup once. Up to
		/// 500 it sets seven fixed types, (500, 1000] adds seven random types, (1000, 1500] adds
		/// five more, and (1500, 5000] sets every type to 1. Bands two and three add to caps
		/// already set rather than clearing them. Above 5000 no band matches, and only
		/// RemoveSpawners clears a band flag.
		/// </summary>
		public void UpdateActorCounter()
		{
			float posY = m_rocketRigidBody.position.y;
			// The first band has no lower bound, so any height up to 500, negative ones included,
			// triggers it.
			if (posY <= m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_1] && m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_1] == false)
			{
				ResetSpawnCounter();
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLANE_SMALL_FIGHTER_R] = 1;
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLANE_DC_2] = 1;
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.PLANE_LIGHT_FIGHTER] = 1;
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.BIRD] = 1;
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.GUARDIAN_OF_HEAVEN] = 1;
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.DRAGON] = 1;
				m_maxActorCount[(int)Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE.DERPY_HOOVES] = 1;
				m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_1] = true;
				SetStaticActorCounter();

			}
			else if (posY > m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_1] && posY <= m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_2] && m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_2] == false)
			{
				SetRandomNPCs(7);
				m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_2] = true;
				SetStaticActorCounter();
			}
			else if (posY > m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_2] && posY <= m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_3] && m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_3] == false)
			{
				SetRandomNPCs(5);
				m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_3] = true;
				SetStaticActorCounter();
			}
			else if (posY > m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_3] && posY <= m_thresholdDistance[(int)SPAWN_THRESHOLD.THRESHOLD_4] && m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_4] == false)
			{
				ResetSpawnCounter();
				for (int i = 0; i < m_actorCount.Length; ++i)
				{
					m_maxActorCount[i] = 1;
				}
				m_thresholdDone[(int)SPAWN_THRESHOLD.THRESHOLD_4] = true;
				SetStaticActorCounter();
			}
		}

		public Vector3 ComputeNewSpawnPosition()
		{
			Vector3 spawnObject_StartPos = new Vector3();

			Vector3 playerPosition = m_rocketRigidBody.transform.position;
			Vector3 playerVelocity = m_rocketRigidBody.velocity;
			Vector3 playerVelocityNormalized = playerVelocity.normalized;
			float spawnOffsetAngle = SpawnerController.SPAWN_ANGLE;

			float minSpawnDistance = m_radius * MIN_SPAWN_DISTANCE;
			float maxSpawnDistance = m_radius * MAX_SPAWN_DISTANCE;

			// Turning the heading by a random angle in [-90, 90] degrees about the z axis keeps
			// spawns in the half-plane ahead of the rocket.
			Vector3 spawnDirection_Rand = Quaternion.Euler(0.0f, 0.0f, Random.Range(-spawnOffsetAngle, spawnOffsetAngle)) * playerVelocityNormalized;

			Vector3 spawnPosition = spawnDirection_Rand * Random.Range(minSpawnDistance, maxSpawnDistance);

			spawnObject_StartPos = playerPosition + spawnPosition;

			// A point at or below y = 0 is mirrored above the ground, e.g. (3, -2, 0) becomes
			// (3, 2, 0).
			return spawnObject_StartPos.y > 0 ? spawnObject_StartPos : new Vector3(spawnObject_StartPos.x, -spawnObject_StartPos.y, spawnObject_StartPos.z);
		}

		public Vector3 ComputeNewCloudPosition()
		{
			Vector3 spawnObject_StartPos = new Vector3();

			Vector3 playerPosition = m_rocketRigidBody.transform.position;
			Vector3 playerVelocity = m_rocketRigidBody.velocity;
			Vector3 playerVelocityNormalized = playerVelocity.normalized;

			float minSpawnDistance = m_radius * CLOUD_MIN_SPAWN_DISTANCE;
			float maxSpawnDistance = m_radius * CLOUD_MAX_SPAWN_DISTANCE;


			// The integer overload of Random.Range excludes its maximum, so the cloud direction is
			// a whole degree from 0 to 359, anywhere around the rocket.
			Vector3 spawnDirection_Rand = Quaternion.Euler(0.0f, 0.0f, Random.Range(0,360)) * playerVelocityNormalized;

			// Clouds land in a ring 2.5 to 3.1 radii from the rocket; with a radius of 2 that is 5
			// to 6.2 units.
			Vector3 spawnPosition = spawnDirection_Rand * Random.Range(minSpawnDistance, maxSpawnDistance);

			spawnObject_StartPos = playerPosition + spawnPosition;


			return spawnObject_StartPos;
		}

		public void SpawnActor(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType)
		{
			// A position is computed only when someone is listening, so no random numbers are
			// drawn otherwise.
			if (OnSpawnActorEvent != null)
			{
				Vector3 spawnPosition = ComputeNewSpawnPosition();
				OnSpawnActorEvent(actorType, spawnPosition);
			}
		}

		public void SpawnActorChild(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType ,Vector3 position , Vector3 direction , float forceMagnitude)
		{

			if (OnSpawnActorChildEvent != null)
			{
				OnSpawnActorChildEvent(actorType , position , direction , forceMagnitude);
			}
		}


		public void SpawnCloud()
		{

			if (OnSpawnCloudEvent != null)
			{
				Vector3 spawnPosition = ComputeNewCloudPosition();
				OnSpawnCloudEvent(spawnPosition);
			}

		}

		public bool IsRespawnRequired(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType)
		{
			// True only when the type has at least one live object and its count has not passed
			// its cap. For example, count 0 or count 2 against a cap of 1 both give false.
			if (m_actorCount[(int)actorType] > 0 && m_actorCount[(int)actorType] <= m_maxActorCount[(int)actorType])
			{

				return true;
			}
			return false;
		}

		public bool IsObjectOutOfRange(Vector3 objectPosition)
		{
			// Both points are flattened to z = 0, so only the x and y distance is compared.
			Vector3 playerPosition = new Vector3(m_rocketRigidBody.transform.position.x, m_rocketRigidBody.transform.position.y, 0.0f);
			Vector3 objectPos = new Vector3(objectPosition.x, objectPosition.y, 0.0f);


			Vector3 velocityDirection = m_rocketRigidBody.velocity.normalized;
			// Objects are never reported out of range while the rocket is at rest, because its
			// normalized velocity then has zero length.
			if (Vector3.Distance(playerPosition, objectPos) > m_radius * DESTROY_DISTANCE && velocityDirection.magnitude > 0)
			{
				return true;
			}
			return false;
		}

		public bool IsCloudOutOfRange(Vector3 objectPosition)
		{
			Vector3 playerPosition = new Vector3(m_rocketRigidBody.transform.position.x, m_rocketRigidBody.transform.position.y, 0.0f);
			Vector3 objectPos = new Vector3(objectPosition.x, objectPosition.y, 0.0f);

			// Clouds are judged by the maximum cloud spawn distance alone, with no velocity
			// condition, so a cloud placed at the outer ring already sits on that boundary.
			if (Vector3.Distance(playerPosition, objectPos) > m_radius * ((CLOUD_MAX_SPAWN_DISTANCE)))
			{
				return true;
			}
			return false;
		}

		public void RemoveSpawners()
		{
			// Listeners are told to remove their actors before counts, band flags and caps are
			// cleared, so the next UpdateActorCounter rebuilds caps from the rocket's current
			// height.
			if (OnRemoveActorsEvent != null)
			{
				OnRemoveActorsEvent();
			}

			for (int i = 0; i < m_actorCount.Length; ++i)
			{
				m_actorCount[i] = 0;
			}

			for (int i = 0; i < (int)SPAWN_THRESHOLD.THRESHOLD_MAX; ++i)
			{
				m_thresholdDone[i] = false;
			}

			ResetSpawnCounter();
		}

		internal void ResetTime()
		{
			m_spawnStartTime = Time.time;
		}

		public int GetActorCount(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType)
		{
			return m_actorCount[(int)actorType];
		}

		public void IncreaseActorCount(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType)
		{
			++m_actorCount[(int)actorType];
		}

		public void DecreaseActorCount(Polandball.Code.Model.Taxonomy.GameTaxonomy.ACTOR_TYPE actorType)
		{
			--m_actorCount[(int)actorType];
		}

		public void SetRadius(float radius)
		{
			m_radius = radius;
		}

		public float GetRadius()
		{
			return m_radius;
		}

		public void SetRocketRigidbody(Rigidbody2D rocketRigidbody)
		{
			m_rocketRigidBody = rocketRigidbody;
		}

		/// <summary>
		/// Draws debug lines for the editor scene view. The red outline joins the sector edges at
		/// minimum and maximum distance with straight segments. The blue square's half-width equals
		/// the destroy distance, although the range check itself is circular. Green and yellow rays
		/// mark the cloud ring's inner and outer radii.
		/// </summary>
		public void DrawSpawnSpace_DEV()
		{
			Vector3 playerPosition = m_rocketRigidBody.transform.position;
			Vector3 playerVelocity = m_rocketRigidBody.velocity;
			Vector3 playerVelocityNormalized = playerVelocity.normalized;
			float spawnOffsetAngle = SpawnerController.SPAWN_ANGLE;

			float minSpawnDistance = m_radius * MIN_SPAWN_DISTANCE;
			float maxSpawnDistance = m_radius * MAX_SPAWN_DISTANCE;

			float destroyDistance = m_radius * DESTROY_DISTANCE;

			Vector3 spawnDirection_Min_RED = playerPosition + playerVelocityNormalized * minSpawnDistance;
			Vector3 spawnDirection_Rand_RED_RIGHT = playerPosition + Quaternion.Euler(0.0f, 0.0f, -spawnOffsetAngle) * playerVelocityNormalized * minSpawnDistance;
			Vector3 spawnDirection_Rand_RED_LEFT = playerPosition + Quaternion.Euler(0.0f, 0.0f, spawnOffsetAngle) * playerVelocityNormalized * minSpawnDistance;

			Vector3 spawnDirection_Max_RED = playerPosition + playerVelocityNormalized * maxSpawnDistance;
			Vector3 spawnDirection_Rand_RED_RIGHT2 = playerPosition + Quaternion.Euler(0.0f, 0.0f, -spawnOffsetAngle) * playerVelocityNormalized * maxSpawnDistance;
			Vector3 spawnDirection_Rand_RED_LEFT2 = playerPosition + Quaternion.Euler(0.0f, 0.0f, spawnOffsetAngle) * playerVelocityNormalized * maxSpawnDistance;

			Debug.DrawLine(spawnDirection_Rand_RED_RIGHT, spawnDirection_Min_RED, Color.red);
			Debug.DrawLine(spawnDirection_Min_RED, spawnDirection_Rand_RED_LEFT, Color.red);

			Debug.DrawLine(spawnDirection_Rand_RED_RIGHT2, spawnDirection_Max_RED, Color.red);
			Debug.DrawLine(spawnDirection_Max_RED, spawnDirection_Rand_RED_LEFT2, Color.red);

			Debug.DrawLine(spawnDirection_Rand_RED_RIGHT, spawnDirection_Rand_RED_RIGHT2, Color.red);
			Debug.DrawLine(spawnDirection_Rand_RED_LEFT, spawnDirection_Rand_RED_LEFT2, Color.red);


			Debug.DrawLine(playerPosition + new Vector3(-destroyDistance, -destroyDistance, 0.0f), playerPosition + new Vector3(-destroyDistance, destroyDistance, 0.0f), Color.blue);
			Debug.DrawLine(playerPosition + new Vector3(-destroyDistance, -destroyDistance, 0.0f), playerPosition + new Vector3(destroyDistance, -destroyDistance, 0.0f), Color.blue);

			Debug.DrawLine(playerPosition + new Vector3(-destroyDistance, destroyDistance, 0.0f), playerPosition + new Vector3(destroyDistance, destroyDistance, 0.0f), Color.blue);
			Debug.DrawLine(playerPosition + new Vector3(destroyDistance, -destroyDistance, 0.0f), playerPosition + new Vector3(destroyDistance, destroyDistance, 0.0f), Color.blue);

			// DRAW CLOUD SIRCLE

			float spawnCloud_MinDistance = m_radius * CLOUD_MIN_SPAWN_DISTANCE;
			float spawnCloud_MaxDistance = m_radius * CLOUD_MAX_SPAWN_DISTANCE;

			// The loop includes 360, so the ray at 0 degrees is drawn twice; the yellow loop
			// starts at 15 degrees so its rays fall between the green ones.
			for (int i = 0; i <= 360; i += 30)
			{
				Vector3 spawn_Dir = Quaternion.Euler(0.0f, 0.0f, i) * playerVelocityNormalized;

				Vector3 spawnPos_0 = spawn_Dir * spawnCloud_MinDistance;

				Debug.DrawLine(playerPosition, playerPosition + spawnPos_0, Color.green);
			}

			for (int i = 15; i <= 360; i += 30)
			{
				Vector3 spawn_Dir = Quaternion.Euler(0.0f, 0.0f, i) * playerVelocityNormalized;

				Vector3 spawnPos_0 = spawn_Dir * spawnCloud_MaxDistance;

				Debug.DrawLine(playerPosition, playerPosition + spawnPos_0, Color.yellow);
			}
		}
	}
}

/*
 * Places decorative clouds for SpawnerController and recycles them. The controller raises spawn
 * and remove events. Each spawned cloud gets a random prefab and takes the next region in
 * round-robin order. While playing, clouds that drift out of range are moved to a new position
 * instead of destroyed. The region sets each cloud's depth, z position, alpha and scale.
 */
using System;
using System.Collections.Generic;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View
{
    public class SimpleSpawnerView : MonoBehaviour  
    {
        [SerializeField]
        private Transform PlayerTransform;
        [SerializeField]
        private Camera cam;

        /// <summary>
        /// The region index cycles through this array, so with two regions clouds alternate 0, 1,
        /// 0, 1.
        /// </summary>
        [SerializeField]
        private RegionTransforms[] Regions = new RegionTransforms[2];
        [SerializeField]
        private GameObject[] Objects;

        private SpawnerController m_spawnerController;
        private List<GameObject> m_instantiatedClouds = new List<GameObject>();
        private int m_currentSpawnRegion;

        /// <summary>
        /// These are static, so every instance shares them, and the last instance to run Start sets
        /// them.
        /// </summary>
        private static float m_zMin;
        private static float m_zMax;

        // Use this for initialization
        void Start ()
        {
            m_spawnerController = ManagerController.Instance.GetSpawnerController();
            m_spawnerController.OnSpawnCloudEvent += Instance_OnSpawnCloudEvent;
            m_spawnerController.OnRemoveActorsEvent += Instance_OnRemoveActorsEvent;

            m_zMin = 0;
            // The total z span is measured from region 0's start. For example, a start z of -10
            // and a region 1 end z of 20 give a span of 0 to 30.
            m_zMax = Regions[1].GetEndRegion().position.z + Mathf.Abs(Regions[0].GetStartRegion().position.z);
        }

        // Update is called once per frame
        private void Update()
        {
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
                for (int cloudIndex = 0; cloudIndex < m_instantiatedClouds.Count; cloudIndex ++)
                {
                    GameObject cloud = m_instantiatedClouds[cloudIndex];
                    if (m_spawnerController.IsCloudOutOfRange(cloud.transform.position))
                    {
                        // The cloud takes the current region before the index advances, the same
                        // order the spawn handler uses.
                        RegionTransforms currentRegionTransform = Regions[m_currentSpawnRegion];

                        //advance the spawn region
                        m_currentSpawnRegion = (m_currentSpawnRegion + 1) % Regions.Length;

                        SetupCloud(cloud, m_spawnerController.ComputeNewCloudPosition(), currentRegionTransform);
                    }
                }
        }

        void Instance_OnSpawnCloudEvent(Vector3 position)
        {
            RegionTransforms currentRegionTransform = Regions[m_currentSpawnRegion];

            //advance the spawn region
            m_currentSpawnRegion = (m_currentSpawnRegion + 1) % Regions.Length;

            // Random.Range with integers excludes the upper bound, so every prefab index from 0 to
            // Length-1 can be chosen.
            GameObject cloudToSpawn = Objects[UnityEngine.Random.Range(0, Objects.Length)];
            GameObject cloud = Instantiate(cloudToSpawn);
            SetupCloud(cloud, position, currentRegionTransform);
            m_instantiatedClouds.Add(cloud);
            // Reports the new cloud to the controller so it can track how many clouds exist.
            m_spawnerController.IncreaseActorCount(GameTaxonomy.ACTOR_TYPE.CLOUD);
        }

        void Instance_OnRemoveActorsEvent()
        {
            foreach (GameObject cloud in m_instantiatedClouds)
            {
                Destroy(cloud);
            }
            m_instantiatedClouds.Clear();
        }

        /// <summary>
        /// Adding the absolute value of region 0's start z moves zValue into the same 0-based span
        /// as m_zMin and m_zMax before the alpha is computed.
        /// </summary>
        void SetupCloud (GameObject cloud, Vector3 position, RegionTransforms currentRegionTransform)
        {
            //setting the depth
            int depth = currentRegionTransform.GetDepth();
            //setting the position
            float zValue = UnityEngine.Random.Range(currentRegionTransform.GetStartRegion().position.z, currentRegionTransform.GetEndRegion().position.z);

            //setting the alpha
            float alpha = currentRegionTransform.GetSpriteAlpha(m_zMin,
                                                                m_zMax,
                                                                zValue + Mathf.Abs(Regions[0].GetStartRegion().position.z));
            // Each cloud prefab must have a child named "cloud" with a SpriteRenderer, because
            // this lookup expects one.
            SpriteRenderer spriteRenderer = cloud.transform.FindChild("cloud").GetComponent<SpriteRenderer>();
            spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, alpha);
            spriteRenderer.sortingOrder = depth;

            //setting the position and the scaling
            cloud.transform.position = new Vector3(position.x, position.y, zValue);
            // Alpha also drives size. Alpha 0 gives a factor of 0.5 and alpha 1 gives 1.85, so for
            // example alpha 0.4 gives 1.04. That factor is then stretched by a separate random
            // factor from 1 to 2 on each axis.
            cloud.transform.localScale = (0.5f + alpha * 1.35f) * new Vector3(UnityEngine.Random.Range(1f, 2f), UnityEngine.Random.Range(1f, 2f), UnityEngine.Random.Range(1f, 2f));
            cloud.SetActive(true);
        }
    }
}

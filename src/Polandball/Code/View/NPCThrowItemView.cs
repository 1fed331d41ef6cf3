/*
 * Throws one child actor at the rocket the first time the rocket comes within DistanceToSpawn of
 * this NPC after each enable. It picks a random entry of Children and reads its actor type. It
 * then asks the spawner to create that type at SpawnPoint, aimed from there at the rocket.
 */
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Controller;
using UnityEngine;

namespace Polandball.Code.View
{
	public class NPCThrowItemView : NPCView
	{
        [SerializeField]
        private float DistanceToSpawn = 10.0f;
        [SerializeField]
        private float SpawnForceMagnitude = 25.0f;
        [SerializeField]
        private GameObject [] Children;
        [SerializeField]
        private Transform SpawnPoint;
        private bool m_spawned = false;

    	public void OnEnable ()
    	{
            GetBaseVariables();
            // Null entries are only logged; a null entry picked later throws when its type is
            // read.
            foreach (GameObject child in Children)
            {
                if (child == null)
                {
                    Debug.LogError("Children array from " + name + " has null members");
                }
            }
    	    m_spawned = false;
    	}

        public void Update()
        {
            base.Update();
            Vector3 rocketPosition  = m_rocketTransform.position;
            Vector3 position        = transform.position;
            float distance          = Vector3.Distance(rocketPosition, position);
            if (!m_spawned && distance <= DistanceToSpawn)
            {
                // Set before spawning, so the throw happens once per enable even if spawning
                // fails.
                m_spawned           = true;
                Vector3 direction   = rocketPosition - SpawnPoint.position;
                GameTaxonomy.ACTOR_TYPE type = Children[Random.Range(0, Children.Length)].GetComponent<ActorTypeView>().GetActorType();
                SpawnerController spawner = ManagerController.Instance.GetSpawnerController();
                spawner.SpawnActorChild(type, SpawnPoint.position, direction, SpawnForceMagnitude);
            }
        }
    }
}

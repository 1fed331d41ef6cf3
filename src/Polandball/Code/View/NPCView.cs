/*
 * Base for NPC behaviours: it caches the spawner, the rocket's rigidbody and transform, and this
 * object's Rigidbody2D. It also refreshes the current player mode each frame for subclasses.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View
{
	[RequireComponent(typeof(Rigidbody2D))]
    [RequireComponent(typeof(ActorTypeView))]
	public abstract class NPCView : MonoBehaviour
	{
		protected SpawnerController m_spawnerController;
		protected Rigidbody2D m_rocketRigidBody;
		protected Rigidbody2D m_currentRigidBody;
		protected Transform m_rocketTransform;
        protected GameTaxonomy.PLAYER_MODE m_PlayerMode;
        
        private void OnEnable()
		{
			GetBaseVariables();
		}

		/// <summary>
		/// Subclasses that declare their own OnEnable call this themselves before reading the
		/// rocket fields.
		/// </summary>
		protected void GetBaseVariables()
		{
			m_spawnerController = ManagerController.Instance.GetSpawnerController();
			m_rocketRigidBody = ManagerController.Instance.GetRocketController().GetRigidBody();
			m_rocketTransform = m_rocketRigidBody.transform;
			m_currentRigidBody = GetComponent<Rigidbody2D>();
		}

        protected virtual void Update()
        {
            m_PlayerMode = ManagerController.Instance.PlayerMode;
        }
        
    }
}

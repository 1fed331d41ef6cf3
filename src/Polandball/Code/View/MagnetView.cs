/*
 * While the game is in play and the rocket's magnet is on, pulls this body toward the rocket
 * whenever it is within m_radius units of it.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
	[RequireComponent(typeof(Rigidbody2D))]
	public class MagnetView : MonoBehaviour {

		[SerializeField] private Transform rocket;


		private Rigidbody2D m_rb;
		private Vector3 m_toRocket;

		private float m_rocketSpeed;
		private float m_pullForce;
		private float m_radius = 20; // just magnet on person in radius of 20


		void Start () 
		{
			m_rb = GetComponent<Rigidbody2D>();
		}

		void FixedUpdate () 
		{
			if (ManagerController.Instance.PlayerMode != GameTaxonomy.PLAYER_MODE.PLAYING) {
				return;
			}

			if (ManagerController.Instance.GetRocketController ().MagnetActive && Vector3.Distance (transform.position, rocket.position) <= m_radius) {
				m_toRocket = (rocket.position - transform.position);
				
				m_rocketSpeed = ManagerController.Instance.GetRocketController().GetRigidBody().velocity.magnitude;
				// The pull is a random multiple, 3.5 to 15, of the rocket's speed, but never under
				// 75: at speed 10 it lands between 75 and 150, and a still rocket gives exactly
				// 75.
				m_pullForce = Mathf.Max(Random.Range(m_rocketSpeed * 3.5f,m_rocketSpeed * 15),75);
				
				m_rb.AddForce(new Vector2(m_toRocket.normalized.x*m_pullForce,m_toRocket.normalized.y*m_pullForce));
			}
		}
	}
}

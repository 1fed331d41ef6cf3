/*
 * Blinks by hiding both pupil sprites, counting one timer down outside the NONE and MENU modes.
 * Each time the timer runs out the state flips: eyes stay open for 2 to 4 s, then closed for 0.2
 * s, since both blink bounds are equal.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.NPC
{
	public class EyeBlinkView : MonoBehaviour 
	{
		public SpriteRenderer m_PupilLeft;
		public SpriteRenderer m_PupilRight;
		
		private float m_MinBlinkInterval = 2;
		private float m_MaxBlinkInterval = 4;
		private float m_MinBlinkTime = 0.2f;
		private float m_MaxBlinkTime = 0.2f;

		private float m_BlinkTimer;
		private bool m_Blinking;

		void Start () {
			m_BlinkTimer = Random.Range(m_MinBlinkInterval, m_MaxBlinkInterval);
		}

		void Update () 
		{
			if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.NONE || 
				ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU) 
			{
				return;
			}
			
			m_BlinkTimer -= Time.deltaTime;
			// A new random duration replaces the timer rather than being added, so any overshoot
			// in this frame is dropped.
			if (m_BlinkTimer < 0)
			{
				m_Blinking = !m_Blinking;
				if (m_Blinking)
				{
					m_BlinkTimer = Random.Range(m_MinBlinkTime, m_MaxBlinkTime);
					m_PupilLeft.enabled=false;
					m_PupilRight.enabled=false;
				}
				else
				{
					m_BlinkTimer = Random.Range(m_MinBlinkInterval, m_MaxBlinkInterval);
					m_PupilLeft.enabled=true;
					m_PupilRight.enabled=true;
				}
			}
		}
	}
}

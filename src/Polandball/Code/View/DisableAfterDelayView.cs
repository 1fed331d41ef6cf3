/*
 * Hides its object Delay seconds after it was last enabled, or at once through ForceDisable. On
 * hiding, it restarts the music when the MUSIC setting is on and sets Time.timeScale back to 1 so
 * play resumes.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
	public class DisableAfterDelayView : MonoBehaviour
	{
		[SerializeField] private float Delay;
		[SerializeField] private AudioSource audioMusic;
		
		private float m_starTime;
		
		void OnEnable()
		{
			m_starTime = Time.realtimeSinceStartup;
		}
		
		void Update () 
		{
			// Unscaled, so the delay also runs out while the game is paused.
			if(Time.realtimeSinceStartup - m_starTime >= Delay)
			{
				ForceDisable();
			}
		}


		public void ForceDisable()
		{
			if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.MUSIC)) 
			{
				audioMusic.Play();
			}

			gameObject.SetActive(false);
			Time.timeScale = 1; // continue the game
			Debug.Log("game unpaused");
			
		}
	}
}

/*
 * Shows a numbered checkpoint banner with a sound. Start subscribes to three rocket events. While
 * the game is in play, Update asks the rocket controller to compute checkpoints each frame and
 * hides the banner m_duration seconds after it appeared.
 */
using UnityEngine;
using Polandball.Code.View;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine.UI;

namespace Polandball.Code.View.UI
{
	public class CheckPointView : MonoBehaviour
	{
		[SerializeField] private GameObject CheckPointPrefab;
		[SerializeField] private GameObject CheckPointTextUI;
		[SerializeField] private AudioClip checkPointSound;
		[SerializeField] private AudioSettingsView audioManager;

		
		private int m_checkpoint = 1;
		private GameObject m_instantiated;
		private float m_shownAt;
		private float m_duration = 2;
		private bool m_show;
		private bool m_PlaySound;
		
		
		
		private void Start() {
			m_instantiated = null;
			ManagerController.Instance.GetRocketController().CheckPointEvent += CheckPointView_CheckPointEvent;
			ManagerController.Instance.GetRocketController().EndGameEvent += CheckPointView_EndGameEvent;
			ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += CheckPointView_OnBeforeEndGameEvent;
		}

		/// <summary>
		/// Besides resetting the counter, stops the audio manager and hides the banner at once.
		/// </summary>
		private void CheckPointView_OnBeforeEndGameEvent (GameTaxonomy.BEFORE_END_TYPE t)
		{
			m_checkpoint = 1; // reset after game is finished
			audioManager.Stop ();	
			CheckPointTextUI.SetActive (false);
		}

		private void CheckPointView_EndGameEvent (GameTaxonomy.ENDGAME type)
		{
			m_checkpoint = 1; // reset after game is finished
		}

		private void CheckPointView_CheckPointEvent ()
		{
			m_show = true;
			PlaySound ();
			// The current number is shown and then incremented, so the first banner reads "Check
			// Point 1 Reached!".
			CheckPointTextUI.GetComponent<Text> ().text = "Check Point "+m_checkpoint+" Reached!";
			CheckPointTextUI.SetActive (true);
			m_checkpoint++;
			m_shownAt = Time.time;
		}

		private void Update()
		{
			if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING) {
				ManagerController.Instance.GetRocketController ().ComputeCheckPoint ();
				
				if (m_show) {
					// The hide check runs only in PLAYING mode, so a banner shown when the mode
					// changes stays up until play resumes.
					if (Time.time - m_shownAt > m_duration) {
						m_show = false;
						CheckPointTextUI.SetActive (false);
					}
				}
			}
		}

		void PlaySound()
		{
			// The sound plays only when the SFX setting is on; the banner appears either way.
			if(ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
			{
				audioManager.PlaySound(checkPointSound);
			}
		}
	}
}

/*
 * Toggles the game's pause from a UI button. A press while unpaused pauses at once, and
 * m_justPressed makes the release of that same press do nothing, so only a later press-and-release
 * resumes. ManagePause copies m_pauseOn onto the button sprite, the ManagerController player mode,
 * Time.timeScale and the pause text. Enabling or disabling the component forces the unpaused
 * state, and the end-game event sets time scale back to 1 and hides the text.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
	[RequireComponent(typeof(Image))]
	public class PauseButtonView : MonoBehaviour 
	{
		// Sprites Stuff
		[SerializeField] private Sprite PauseImage;
		[SerializeField] private Sprite PlayImage;
		
		[SerializeField] private GameObject PauseText;
		private bool m_pauseOn;
		private bool m_justPressed;
		
		void Awake()
		{
			ManagerController.Instance.GetRocketController().EndGameEvent += PauseButtonView_EndGameEvent;
		}
		
		void PauseButtonView_EndGameEvent (GameTaxonomy.ENDGAME type)
		{
			Time.timeScale = 1f;
			PauseText.SetActive(false);
		}
		
		public void ChangeSprite()
		{
			OnClickUp();
		}
		
		void OnEnable()
		{
			m_pauseOn = false;
			ManagePause();
		}
		
		void OnDisable()
		{
			m_pauseOn = false;
			ManagePause();
			PauseText.SetActive(false);
		}
		
		void Update()
		{
			
		}
		
		// Manage Pause
		private void ManagePause()
		{
			if (m_pauseOn)
			{
				GetComponent<Image>().sprite = PlayImage;
				ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PAUSED;
				// A time scale of 0 stops scaled time, so anything driven by Time.deltaTime halts
				// until ManagePause runs with m_pauseOn false.
				Time.timeScale = 0;
				PauseText.SetActive(true);
			}
			else
			{
				GetComponent<Image>().sprite = PauseImage;
				ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
				Time.timeScale = 1;
				PauseText.SetActive(false);
			}
		}
		
		public void OnClick () 
		{
			// Presses only count in PLAYING or PAUSED mode, and the press only pauses; it never
			// resumes.
			if ( ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING || ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PAUSED )
			{
				if (!m_pauseOn)
				{
					m_justPressed = true;
					m_pauseOn = !m_pauseOn;
					ManagePause();
				}
				
			}
		}
		
		public void OnClickUp () 
		{
			if ( ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING || ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PAUSED )
			{
				// Skips the release that belongs to the press that just paused. Resuming needs a
				// release after a later press.
				if ( m_pauseOn && !m_justPressed)
				{
					m_pauseOn = !m_pauseOn;
					ManagePause();
				}
				m_justPressed = false;
			}
		}
	}
}

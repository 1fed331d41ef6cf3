/*
 * Handles the Escape key (also the Android back button) and the P pause key for the menus and the
 * play screen. On its first frame, Update subscribes to the rocket controller's before-end and
 * end-of-game events. While the controller allows input, Update walks an ordered chain of panel
 * checks and acts only on the first active one. In play, Escape pauses and opens a back-to-menu
 * prompt. Elsewhere it closes the ad, money, finish, attribute, upgrade, secondary or new-game
 * panel, or quits from the main menu. Pausing sets PlayerMode to PAUSED and Time.timeScale to 0;
 * resuming through Escape, P or MenuBackNo restores PLAYING and 1.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine.Advertisements;

/////////////////////////////////////////////////////
/// SCRIPT OF SOME VIEWS   
namespace Polandball.Code.View
{
    public class BackAndExitView : MonoBehaviour
    {
        //Menus view
        [SerializeField]
        GameObject MainMenuPanel;
        [SerializeField]
        GameObject NewGamePanel;
        [SerializeField]
        GameObject MainMenuPrimaryPanel;
        [SerializeField]
        GameObject EndGamePanel;
        [SerializeField]
        GameObject AttributesPanel;
        [SerializeField]
        GameObject UpgradesPanel;
        [SerializeField]
        GameObject SecondaryPanel;
        [SerializeField]
        GameObject CanvasPlaying;
        [SerializeField]
        GameObject FinishGame;
        [SerializeField]
        GameObject FinishGamePC;
        [SerializeField]
        GameObject ContinueButton;
        [SerializeField]
        GameObject PolandBall;
        [SerializeField]
        GameObject PolandBallColliders;
        [SerializeField]
        GameObject PauseButton;
        [SerializeField]
        GameObject STUFF;
        [SerializeField]
        GameObject NotEnoughMoney;
        [SerializeField]
        GameObject UnityAdsPanel;
        [SerializeField]
        GameObject PauseText;
        [SerializeField]
        GameObject PanelBackToMenu;
        [SerializeField]
        GameObject PanelNoInternet;
        [SerializeField]
        AudioSettingsView AudioSFX;
        [SerializeField]
        AudioSettingsView AudioRocketEngine;

        /// <summary>
        /// Pause state toggled by the P key.
        /// </summary>
        bool m_isPaused;
        /// <summary>
        /// True while the back-to-menu prompt is open; P is ignored then, so the two kinds of pause
        /// cannot toggle each other.
        /// </summary>
        bool m_isBackToMenu;
        /// <summary>
        /// Makes the event subscription in Update run only once.
        /// </summary>
        Boolean m_isFirstFrame = true;
        /// <summary>
        /// Cleared by the before-end event and set again by the end event, so Escape is ignored
        /// during the end-of-run sequence.
        /// </summary>
        private bool canExit = true;

		// Use this for initialization
		void Start ()
		{
            // The on-screen pause button is kept only on Android and iOS; other platforms pause
            // with P.
            if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
                PauseButton.SetActive(false);
            PauseText.SetActive(false);
        }

        //Function Update
        void Update()
        {
            // Without this flag the handlers would be added again on every frame.
            if (m_isFirstFrame == true)
            {
                ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += BackAndExitView_OnBeforeEndGameEvent;
                ManagerController.Instance.GetRocketController().EndGameEvent += BackAndExitView_EndGameEvent;
                m_isFirstFrame = false;
            }

            // When input is blocked, neither Escape nor P is read this frame.
            if (ManagerController.Instance.GetRocketController().CanUseInput() == false)
                return;

            //If Android native button Back or Escape is press
            if (Input.GetKeyDown(KeyCode.Escape) && canExit)
            {
                //Menu
                if (CanvasPlaying.activeInHierarchy == true)
                {
                    // During play, Escape toggles the prompt. A second Escape closes it and
                    // resumes, also clearing a P pause; the first stops both audio sources, pauses
                    // time and opens the prompt.
                    if (PanelBackToMenu.activeInHierarchy == true)
                    {
                        m_isBackToMenu = false;
                        ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
                        m_isPaused = false;
                        PauseText.SetActive(false);
                        Time.timeScale = 1.0f;
                        PanelBackToMenu.SetActive(false);
                    }
                    else
                    {
                        AudioSFX.Stop();
                        AudioRocketEngine.Stop();
                        ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PAUSED;
                        // At timeScale 0 scaled time and physics stop, but Update still runs, so
                        // Escape and P keep working.
                        Time.timeScale = 0.0f;
                        m_isBackToMenu = true;
                        PanelBackToMenu.SetActive(true);

                    }
                }
                //Advertising panel
                else if (UnityAdsPanel.activeInHierarchy == true)
                {
                    // The ad panel goes back to the end-game panel; the no-internet panel and the
                    // play canvas are hidden with it.
                    PanelNoInternet.SetActive(false);
                    CanvasPlaying.SetActive(false);
                    UnityAdsPanel.SetActive(false);
                    EndGamePanel.SetActive(true);
                }
                else if (NotEnoughMoney.activeInHierarchy)
                {
                    NotEnoughMoney.SetActive(false);
                }
                //End panel for Android and IOS
                else if (FinishGame.activeInHierarchy == true)
                {
                    AudioSFX.Stop();
                    AudioRocketEngine.Stop();
                    // The continue button is shown again only when the NEW_GAME setting is true;
                    // otherwise it keeps its state.
                    if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME) == true)
                        ContinueButton.SetActive(true);
                    FinishGame.SetActive(false);
                    NewGamePanel.SetActive(false);
                    MainMenuPanel.SetActive(true);
                    MainMenuPrimaryPanel.SetActive(true);
                    PolandBallColliders.SetActive(true);
                    PolandBall.SetActive(true);
                }
                //End panel for Standalone
               else if (FinishGamePC.activeInHierarchy == true)
                {
                    // Same steps as the mobile finish panel above, for the standalone finish
                    // panel.
                    AudioSFX.Stop();
                    AudioRocketEngine.Stop();
                    if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME) == true)
                        ContinueButton.SetActive(true);
                    FinishGamePC.SetActive(false);
                    NewGamePanel.SetActive(false);
                    MainMenuPanel.SetActive(true);
                    MainMenuPrimaryPanel.SetActive(true);
                    PolandBallColliders.SetActive(true);
                    PolandBall.SetActive(true);
                }
                //End game panel
                else if (EndGamePanel.activeInHierarchy == true)
                {
                    // Escape first closes the attributes panel and leaves the end-game panel open;
                    // a second Escape returns to the main menu.
                    if (AttributesPanel.activeInHierarchy == true)
                    {
                        AttributesPanel.SetActive(false);
                    }
                    //Back to menu
                    else
                    {
                        if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME) == true)
                            ContinueButton.SetActive(true);
                        NewGamePanel.SetActive(false);
                        EndGamePanel.SetActive(false);
                        MainMenuPanel.SetActive(true);
                        MainMenuPrimaryPanel.SetActive(true);
                        PolandBallColliders.SetActive(true);
                        PolandBall.SetActive(true);
                    }
                }
                //Upgrade panel
                else if (UpgradesPanel.activeInHierarchy == true)
                {
                    //Back to menu
                    EndGamePanel.SetActive(true);
                    // The upgrades panel goes back to the end-game panel, not to the main menu.
                    UpgradesPanel.SetActive(false);
                }
                //Secondary panel
                else if (SecondaryPanel.activeInHierarchy == true)
                {
                    //Back to menu
                    SecondaryPanel.SetActive(false);
                    MainMenuPanel.SetActive(true);
                    MainMenuPrimaryPanel.SetActive(true);
                    PolandBallColliders.SetActive(true);
                    PolandBall.SetActive(true);
                }
                //New Game panel
                else if (NewGamePanel.activeInHierarchy == true)
                {

                    // Leaving new-game setup brings back the ball, the STUFF object and the
                    // primary menu panel.
                    PolandBall.SetActive(true);
                    STUFF.SetActive(true);
                    MainMenuPrimaryPanel.SetActive(true);
                    NewGamePanel.SetActive(false);
                }
                //Main menu
                else if (MainMenuPanel.activeInHierarchy == true)
                {
                    // With no sub-panel open in the main menu, Escape calls Application.Quit,
                    // which Unity ignores in the editor.
                    if (NewGamePanel.activeInHierarchy == true)
                    {

                        PolandBall.SetActive(true);
                        STUFF.SetActive(true);
                        MainMenuPrimaryPanel.SetActive(true);
                        NewGamePanel.SetActive(false);
                    }
                    else
                        Application.Quit();
                }
            }
            else
            {
                // P acts on key release and only when the back-to-menu prompt is closed.
                if (Input.GetKeyUp(KeyCode.P) && !m_isBackToMenu)
                {
                    if (m_isPaused == false)
                    {
                        ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PAUSED;
                        Time.timeScale = 0.0f;
                        m_isPaused = true;
                        PauseText.SetActive(true);
                    }
                    else if (m_isPaused == true)
                    {
                        ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
                        Time.timeScale = 1.0f;
                        m_isPaused = false;
                        PauseText.SetActive(false);
                    }
                }
            }
        }

        #region BEFOREENDGAME_EVENT

        /// <summary>
        /// The end of a run unlocks Escape and clears both pause flags, so the next run starts
        /// unpaused. The time scale was already restored in OnBeforeEndGameEvent.
        /// </summary>
        private void BackAndExitView_EndGameEvent(GameTaxonomy.ENDGAME end_game_type)
        {
            canExit = true;
            m_isPaused = false;
            m_isBackToMenu = false;
        }

        private void BackAndExitView_OnBeforeEndGameEvent(GameTaxonomy.BEFORE_END_TYPE t)
        {
            // The time scale is restored so the end sequence runs even if the game was paused, and
            // Escape is locked until EndGameEvent.
            PauseText.SetActive(false);
            Time.timeScale = 1.0f;
            canExit = false;
        }

        #endregion

        /// <summary>
        /// Resumes play the same way as the second Escape press in play, but does not hide
        /// PanelBackToMenu.
        /// </summary>
        public void MenuBackNo() {
            Time.timeScale = 1.0f;
            m_isBackToMenu = false;
            ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.PLAYING;
            m_isPaused = false;
            PauseText.SetActive(false);
        }

    }
}

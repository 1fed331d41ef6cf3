/*
 * Turns booster input into boost on and off signals for the rocket view and rocket controller, and
 * plays booster start, loop and stop sounds. Input comes from the W or Up Arrow keys on desktop,
 * or from calls to OnClickDown and OnClickUp. Awake wires the press event to
 * RocketView.SetUseBoosters and subscribes to the rocket controller's before-end and end-game
 * events. New presses are ignored between those two events, and the end-game event then clears the
 * key, sound and booster-type state for the next game. Sounds play only when SFX is enabled, and
 * audio stops while the game is paused or in the menu.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;

namespace Polandball.Code.View
{
    public class UseBoostersButtonView : MonoBehaviour
    {

        /// <summary>
        /// Private event whose one subscriber, RocketView.SetUseBoosters, is added in Awake. It is
        /// invoked without a null check, so rocketView must be assigned before Awake.
        /// </summary>
        private delegate void UseBoostersDelegate(bool useBoosters);
        private event UseBoostersDelegate OnButtonPressEvent;
        [SerializeField] private RocketView rocketView;

        private float m_computeTerminalVelocityStartTime;
        private bool m_reachedFirstFrame;

        #region rocketSounds


        /// <summary>
        /// Start clips by booster tier: clip 1 for B1-B3, clip 2 for B4-B6, clip 3 for B7-B9.
        /// </summary>
        [SerializeField] private AudioClip BoosterStart_AudioClip_1;
        [SerializeField] private AudioClip BoosterStart_AudioClip_2;
        [SerializeField] private AudioClip BoosterStart_AudioClip_3;

        /// <summary>
        /// Stop clips use the same tier grouping as the start clips.
        /// </summary>
        [SerializeField] private AudioClip BoosterStop_AudioClip_1;
        [SerializeField] private AudioClip BoosterStop_AudioClip_2;
        [SerializeField] private AudioClip BoosterStop_AudioClip_3;

        /// <summary>
        /// Looped while a boost with SFX is active; Update restarts it whenever the audio source
        /// falls silent.
        /// </summary>
        [SerializeField] private AudioClip rocketSound;
        #endregion

        [SerializeField] private AudioSettingsView audioManager;
        private UPGRADE_MODELS m_booster_type;
        /// <summary>
        /// Set once the equipped booster has been looked up this game; cleared at the end of the
        /// game.
        /// </summary>
        private bool m_boosterTypeLoaded;
        /// <summary>
        /// True from the before-end event until the end-game event; while set, OnClickDown does
        /// nothing.
        /// </summary>
        private bool beforeEndGame;
        private bool m_boostSoundOn = false;
        private void OnEnable()
        {
            
        }

        void Awake()
        {
            OnButtonPressEvent += rocketView.SetUseBoosters;
            ManagerController.Instance.GetRocketController().EndGameEvent += UseBoostersButtonView_EndGameEvent;
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += UseBoostersButtonView_OnBeforeEndGameEvent;
            // Keyboard input is polled only when not running on Android or iPhone. On those
            // platforms boosting relies on OnClickDown and OnClickUp being called by other code.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                m_isMobile = true;
            }


        }

        private void UseBoostersButtonView_OnBeforeEndGameEvent(BEFORE_END_TYPE t)
        {
            beforeEndGame = true;
        }

        private void UseBoostersButtonView_EndGameEvent(Model.Taxonomy.GameTaxonomy.ENDGAME type)
        {

            // End of game clears all boost state, including m_boosterTypeLoaded, so the next press
            // looks up the equipped booster again.
            ManagerController.Instance.GetRocketController().SetIsBoostingSound(false);
            m_boostSoundOn = false;
            beforeEndGame = false;
            m_boosterTypeLoaded = false;
            m_KeyPressed_boost = false;
            m_key = 0;
        }

        private bool m_isMobile;
        /// <summary>
        /// True while a boost started from the keyboard is held.
        /// </summary>
        private bool m_KeyPressed_boost;
        /// <summary>
        /// Which key started the boost: 1 for W, 2 for Up Arrow, 0 after the end of a game. Only
        /// releasing that key ends the boost.
        /// </summary>
        private int m_key;

        void Update()
        {
            // While paused or in the menu, audio is stopped and keys are not read. A key released
            // during that time is handled on the first active frame, because the release check
            // reads the current key state.
            if (ManagerController.Instance.PlayerMode == PLAYER_MODE.PAUSED || ManagerController.Instance.PlayerMode == PLAYER_MODE.MENU)
            {
                audioManager.Stop();

                return;
            }
            // m_boostSoundOn marks an ongoing boost with SFX on. The loop sound restarts whenever
            // the source is silent, which also resumes it after a pause.
            if (this.m_boostSoundOn)
            {
                if (ManagerController.Instance.GetSettingsController().GetSettings(PLAYER_SETTINGS.SFX))
                {
                    if (!audioManager.IsPlaying())
                    {
                        audioManager.PlaySound(rocketSound);
                    }
                }
            }
            if (!m_isMobile)
            {
                // GetKeyDown is true only on the frame the key goes down. The else-if gives W
                // priority when both keys go down in the same frame, and a second key pressed
                // while one is held is ignored. Example: W down sets m_key to 1, Up Arrow down is
                // then ignored, and releasing Up Arrow leaves the boost on until W is released.
                if (Input.GetKeyDown(KeyCode.W))
                {
                    if (!m_KeyPressed_boost)
                    {
                        m_KeyPressed_boost = true;
                        m_key = 1;
                        OnClickDown();
                    }

                }
                else if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    if (!m_KeyPressed_boost)
                    {
                        m_KeyPressed_boost = true;
                        m_key = 2;
                        OnClickDown();
                    }

                }
                if (!Input.GetKey(KeyCode.W))
                    if (m_KeyPressed_boost && m_key == 1)
                    {
                        m_KeyPressed_boost = false;
                        OnClickUp();
                    }
                if (!Input.GetKey(KeyCode.UpArrow))
                    if (m_KeyPressed_boost && m_key == 2)
                    {
                        m_KeyPressed_boost = false;
                        OnClickUp();
                    }

            }
           
        }

        public void OnClickDown()
        {
            // Presses after the before-end event do nothing, including the rocket controller calls
            // below.
            if (beforeEndGame)
                return;
            if (audioManager != null)
                if (ManagerController.Instance.GetSettingsController().GetSettings(PLAYER_SETTINGS.SFX))
                {
                    // The booster model is looked up once per game and reused until
                    // UseBoostersButtonView_EndGameEvent clears m_boosterTypeLoaded. This happens
                    // only when SFX is on and audioManager is set.
                    if (!m_boosterTypeLoaded)
                    {
                        m_booster_type = ManagerController.Instance.GetUpgradeController().LoadedItem(PLAYER_ITEMS.BOOSTER);
                        m_boosterTypeLoaded = true;
                    }
                    // NONE and values outside B1-B9 play no start clip but still mark the boost
                    // sound as on.
                    switch (m_booster_type)
                    {
                        case UPGRADE_MODELS.NONE: break;
                        case UPGRADE_MODELS.BOOSTER_B1: audioManager.PlaySound(BoosterStart_AudioClip_1); break;
                        case UPGRADE_MODELS.BOOSTER_B2: audioManager.PlaySound(BoosterStart_AudioClip_1); break;
                        case UPGRADE_MODELS.BOOSTER_B3: audioManager.PlaySound(BoosterStart_AudioClip_1); break;
                        case UPGRADE_MODELS.BOOSTER_B4: audioManager.PlaySound(BoosterStart_AudioClip_2); break;
                        case UPGRADE_MODELS.BOOSTER_B5: audioManager.PlaySound(BoosterStart_AudioClip_2); break;
                        case UPGRADE_MODELS.BOOSTER_B6: audioManager.PlaySound(BoosterStart_AudioClip_2); break;
                        case UPGRADE_MODELS.BOOSTER_B7: audioManager.PlaySound(BoosterStart_AudioClip_3); break;
                        case UPGRADE_MODELS.BOOSTER_B8: audioManager.PlaySound(BoosterStart_AudioClip_3); break;
                        case UPGRADE_MODELS.BOOSTER_B9: audioManager.PlaySound(BoosterStart_AudioClip_3); break;
                        default: break;
                    }
                    m_boostSoundOn = true;
                    ManagerController.Instance.GetRocketController().SetIsBoostingSound(true);
                }
            // These calls run whether or not SFX is on; only the sounds depend on that setting.
            ManagerController.Instance.GetRocketController().ActivateBoosterButton(true);
            OnButtonPressEvent(true);

        }

        public void OnClickUp()
        {
            // OnClickUp does not check beforeEndGame, so a boost started before the before-end
            // event can still be released.
            OnButtonPressEvent(false);
            ManagerController.Instance.GetRocketController().ActivateBoosterButton(false);
            if (audioManager != null)
                if (ManagerController.Instance.GetSettingsController().GetSettings(PLAYER_SETTINGS.SFX))
                {
                    // Uses m_booster_type as last loaded by OnClickDown, which refreshes it only
                    // when SFX is on.
                    switch (m_booster_type)
                    {
                        case UPGRADE_MODELS.NONE: break;
                        case UPGRADE_MODELS.BOOSTER_B1: audioManager.PlaySound(BoosterStop_AudioClip_1); break;
                        case UPGRADE_MODELS.BOOSTER_B2: audioManager.PlaySound(BoosterStop_AudioClip_1); break;
                        case UPGRADE_MODELS.BOOSTER_B3: audioManager.PlaySound(BoosterStop_AudioClip_1); break;
                        case UPGRADE_MODELS.BOOSTER_B4: audioManager.PlaySound(BoosterStop_AudioClip_2); break;
                        case UPGRADE_MODELS.BOOSTER_B5: audioManager.PlaySound(BoosterStop_AudioClip_2); break;
                        case UPGRADE_MODELS.BOOSTER_B6: audioManager.PlaySound(BoosterStop_AudioClip_2); break;
                        case UPGRADE_MODELS.BOOSTER_B7: audioManager.PlaySound(BoosterStop_AudioClip_3); break;
                        case UPGRADE_MODELS.BOOSTER_B8: audioManager.PlaySound(BoosterStop_AudioClip_3); break;
                        case UPGRADE_MODELS.BOOSTER_B9: audioManager.PlaySound(BoosterStop_AudioClip_3); break;
                        default: break;
                    }
                    // Clearing m_boostSoundOn stops Update from restarting the loop sound.
                    ManagerController.Instance.GetRocketController().SetIsBoostingSound(false);
                    m_boostSoundOn = false;
                }
        }
    }
}

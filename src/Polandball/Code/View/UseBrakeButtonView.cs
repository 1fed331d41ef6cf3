/*
 * Turns brake input into brake on and off signals for RocketView.SetBrake, and plays a random
 * brake clip when SFX is on. Input comes from the S or Down Arrow keys on desktop, or from calls
 * to OnClickDown and OnClickUp. Key handling matches the booster button: the key that started
 * braking is recorded and only its release ends braking. Presses between the before-end and
 * end-game events are ignored.
 */
using System;
using UnityEngine;
using Polandball.Code.Controller;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
    public class UseBrakeButtonView : MonoBehaviour
    {

        private delegate void UseBrakeDelegate(bool brake);
        private event UseBrakeDelegate OnButtonPressEvent;
        [SerializeField] private RocketView rocketView;

        #region rocketSounds

        [SerializeField] private AudioClip[] Breaks_AudioClip;


        #endregion

        [SerializeField] private AudioSettingsView audioManager;

        private bool beforeEndGame;
        private UPGRADE_MODELS m_Engine_type;

        private void OnEnable()
        {

        }

        void Awake()
        {
            OnButtonPressEvent += rocketView.SetBrake;
            // A global Unity input setting: touches also generate mouse events for the whole
            // application, not only for this component.
            Input.simulateMouseWithTouches = true;
            ManagerController.Instance.GetRocketController().EndGameEvent += UseBrakeButtonView_EndGameEvent;
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += UseBrakeButtonView_OnBeforeEndGameEvent;
         
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                m_isMobile = true;
            }

        }

        private void UseBrakeButtonView_OnBeforeEndGameEvent(BEFORE_END_TYPE t)
        {
            beforeEndGame = true;
        }

        private void UseBrakeButtonView_EndGameEvent(Model.Taxonomy.GameTaxonomy.ENDGAME type)
        {
            beforeEndGame = false;
            m_KeyPressed_brake = false;
            m_key = 0;
        }
        private bool m_isMobile;
        private bool m_KeyPressed_brake;
        /// <summary>
        /// 1 for S, 2 for Down Arrow, 0 after the end of a game.
        /// </summary>
        private int m_key;
        void Update()
        {
            // While paused or in the menu, audio is stopped and keys are not read; a release
            // missed here is handled on the first active frame.
            if (ManagerController.Instance.PlayerMode == PLAYER_MODE.PAUSED || ManagerController.Instance.PlayerMode == PLAYER_MODE.MENU)
            {
                audioManager.Stop();
                return;
            }
            if (!m_isMobile)
            {
                if (Input.GetKeyDown(KeyCode.S))
                {
                    if (!m_KeyPressed_brake)
                    {
                        m_KeyPressed_brake = true;
                        m_key = 1;
                        OnClickDown();
                    }

                }
                else if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    if (!m_KeyPressed_brake)
                    {
                        m_KeyPressed_brake = true;
                        m_key = 2;
                        OnClickDown();
                    }

                }
                if (!Input.GetKey(KeyCode.S))
                    if (m_KeyPressed_brake && m_key == 1)
                    {
                        m_KeyPressed_brake = false;
                        OnClickUp();
                    }
                if (!Input.GetKey(KeyCode.DownArrow))
                    if (m_KeyPressed_brake && m_key == 2)
                    {
                        m_KeyPressed_brake = false;
                        OnClickUp();
                    }

            }
        }

        public void OnClickDown()
        {
            if (beforeEndGame)
                return;
            // The brake signal is sent before the sound. The sound is a one-shot: Update restarts
            // nothing and OnClickUp plays no sound.
            OnButtonPressEvent(true);
            if (audioManager != null)
                if (ManagerController.Instance.GetSettingsController().GetSettings(PLAYER_SETTINGS.SFX))
                {
                    // Random.Range with int bounds excludes the upper bound, so any clip index
                    // from 0 to Length - 1 can be picked.
                    audioManager.PlaySound(Breaks_AudioClip[UnityEngine.Random.Range(0, Breaks_AudioClip.Length)]);
                }
        }
        public void OnClickUp()
        {
            // Release is not blocked by beforeEndGame, so braking can still be switched off after
            // the before-end event.
            OnButtonPressEvent(false);
        }
     
    }
}

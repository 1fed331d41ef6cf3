/*
 * Marks the best height from earlier runs with a red line and a text marker, and saves a new best
 * when a run ends. Update reads the turn number once per run. While playing with a non-zero turn
 * number and a best of at least 10, it creates the line and the text once the rocket is within 30
 * units below the best. It plays the checkpoint sound on passing the best and keeps the text
 * beside the rocket. The before-end-of-game handler saves a higher height, removes the marker and
 * resets the per-run flags.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.UI
{
    class BestDistanceView : MonoBehaviour
    {
        [SerializeField]
        private LineRenderer lineRenderer;
        [SerializeField]
        private GameObject TextPrefab;
        [SerializeField]
        private AudioClip checkPointSound;
        [SerializeField]
        private AudioSettingsView audioManager;
        /// <summary>
        /// The spawned text marker; null when none exists.
        /// </summary>
        private GameObject m_instantiated;
        private bool m_markerShown;
        /// <summary>
        /// True from the marker's creation until the sound has played, so the sound plays at most
        /// once per run.
        /// </summary>
        private bool m_playSound;
        /// <summary>
        /// m_offsetY is how far below the best the marker appears; m_offsetX places the text that
        /// far left of the rocket.
        /// </summary>
        private const float m_offsetY = 30f, m_offsetX = 0.5f;
        private int turnNumber;
        /// <summary>
        /// Set again by the end handler, so the turn number is read fresh at the start of the next
        /// run.
        /// </summary>
        private bool m_firstFrame = true;

        public void Start()
        {
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += BestDistanceView_OnBeforeEndGameEvent;
            m_markerShown = false;
        }

        /// <summary>
        /// Runs on OnBeforeEndGameEvent. It saves a beaten best height, then removes the marker and
        /// rearms everything for the next run.
        /// </summary>
        private void BestDistanceView_OnBeforeEndGameEvent(GameTaxonomy.BEFORE_END_TYPE type)
        {
            float distance = ManagerController.Instance.GetRocketController().GetBestDistance();
            // A new best is saved only when the current height is greater; a failed save is only
            // logged and the run continues.
            if (distance < ManagerController.Instance.GetRocketController().GetPositionY())       //always Y
            {
                if (!ManagerController.Instance.GetUpgradeController().UpdateStatus(GameTaxonomy.PLAYER_STATUS.BESTDISTANCE, ManagerController.Instance.GetRocketController().GetPositionY()))
                {
                    Debug.LogError("Can t save best distance");
                }
            }


            if (m_instantiated != null)          
            { 
                Destroy(m_instantiated);
                m_instantiated = null; 
            }
            lineRenderer.gameObject.SetActive(false);

            m_markerShown = false;
            m_playSound = false;
            m_firstFrame = true;
        }

        public void Update()
        {
            if(m_firstFrame == true)
            {
                m_firstFrame = false;
                // Read once per run instead of every frame.
                turnNumber = ManagerController.Instance.GetUpgradeController().GetTurnNumber();
            }

            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING && turnNumber != 0)
            {
                float maxDistance = ManagerController.Instance.GetRocketController().GetBestDistance();

                // Bests below 10 never get a marker.
                if(maxDistance < 10f)
                {
                    return;
                }

                // Example: best 120 makes the marker appear once Y exceeds 90. m_markerShown
                // limits this to once per run.
                if ((maxDistance - m_offsetY < ManagerController.Instance.GetRocketController().GetPositionY()) && m_markerShown == false)
                {
                    lineRenderer.gameObject.SetActive(true);
                    lineRenderer.SetColors(Color.red, Color.red);
                    // The line spans 2000 units centred on the rocket's x at creation, at the best
                    // height; it is not moved afterwards.
                    lineRenderer.SetPosition(0, new Vector2(-1000f + ManagerController.Instance.GetRocketController().GetPositionX(), maxDistance));
                    lineRenderer.SetPosition(1, new Vector2(1000f + ManagerController.Instance.GetRocketController().GetPositionX(), maxDistance));     
                    m_instantiated = Instantiate(TextPrefab);
                    m_instantiated.transform.position = new Vector2(ManagerController.Instance.GetRocketController().GetPositionX() - m_offsetX, maxDistance + 0.3f);
                    m_instantiated.SetActive(true);
                    m_markerShown = true;
                    m_playSound = true;
                }

                if(m_markerShown == true)
                {
                    // The sound plays on the first frame above the best, and only with SFX on. If
                    // SFX is off then, m_playSound stays true and the sound can still play later
                    // while above the best.
                    if (ManagerController.Instance.GetRocketController().GetPositionY() > maxDistance)
                    {                       
                        if (m_playSound == true && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                        {
                            audioManager.PlaySound(checkPointSound);
                            m_playSound = false;
                        }
                    }
                    // Every frame, including the one the text was created in, the text is placed
                    // at the best height, m_offsetX left of the rocket.
                    m_instantiated.transform.position = new Vector2(ManagerController.Instance.GetRocketController().GetPositionX() - m_offsetX, maxDistance);
                }
            }
        }
    }
}

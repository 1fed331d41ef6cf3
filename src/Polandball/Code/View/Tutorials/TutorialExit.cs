/*
 * Close handlers for a tutorial. Each one optionally plays a click sound, tells the tutorial
 * controller to close, and destroys the tutorial object above the button.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.Tutorials
{
    public class TutorialExit : MonoBehaviour
    {
        [SerializeField]
    	private AudioClip audioclip;
        [SerializeField]
        private AudioSettingsView audioManager;

        public TutorialExit()
        {
        }

        public void OnClose()
        {
            if (audioManager != null)
            {
                if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            ManagerController.Instance.GetTutorialController().Close();
            // Destroys the button's direct parent, which is the tutorial root when the button sits
            // directly under it.
            Destroy(transform.parent.gameObject);
        }

        public void OnCloseFromPanel()
        {
            if (audioManager != null)
            {
                if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            ManagerController.Instance.GetTutorialController().Close();
            // Destroys the grandparent instead, for a button nested one level deeper inside a
            // panel.
            Destroy(transform.parent.parent.gameObject);
        }
    }
}

/*
 * A side button that optionally plays a click sound and asks the tutorial controller to show one
 * chosen tutorial.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.View;
using UnityEngine;

namespace Polandball.Code.View.Tutorials
{
    public class TutorialSideButtons : MonoBehaviour
    {
        /// <summary>
        /// This value, set in the Inspector, picks which tutorial the button opens.
        /// </summary>
        [SerializeField]
        private GameTaxonomy.TUTORIALS tutorial;
        [SerializeField]
    	private AudioClip audioclip;
        [SerializeField]
        private AudioSettingsView audioManager;

        public TutorialSideButtons()
        {

        }

        public void OnClick()
        {
            if (audioManager != null)
            {
                if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            ManagerController.Instance.GetTutorialController().ShowTutorial(tutorial);
        }
        
    }
}

/*
 * Next and previous buttons for stepping through tutorial pages. Both handlers play the click
 * sound only if an audio manager is assigned and SFX is enabled.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.Tutorials
{

    public class Tutorial_ClickContinueBack : MonoBehaviour
    {
        [SerializeField]
        GameTaxonomy.TUTORIALS TutorialType;
        [SerializeField]
        private AudioClip audioclip;
        [SerializeField]
        private AudioSettingsView audioManager;
        public Tutorial_ClickContinueBack()
        {

        }

        public void OnClickContinue()
        {
            if (audioManager != null)
            {
                if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            // Moves forward one page. Any page limits are handled by the tutorial controller.
            ManagerController.Instance.GetTutorialController().NextTutorial();
        }

        public void OnClickBack()
        {
            if (audioManager != null)
            {
                if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            // Moves back one page. The controller decides what happens at the first page.
            ManagerController.Instance.GetTutorialController().PreviousTutorial();
        }
    }

}

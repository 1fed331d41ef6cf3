/*
 * Opens the tutorial when its button is clicked. It plays an optional click sound and toggles the
 * configured objects. It then instantiates a platform-specific tutorial menu under the canvas and
 * tells the tutorial controller to show it for this menu type.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.Tutorials
{
    public class TutorialActivator : MonoBehaviour
    {
        [SerializeField]
        private Canvas parent;
        [SerializeField]
        private GameObject[] ObjectsToActivate;
        [SerializeField]
        private GameObject[] ObjectsToDeactivate;
        [SerializeField]
    	private AudioClip audioclip;
        [SerializeField]
        private AudioSettingsView audioManager;

        [SerializeField]
        private Tutorial_Load tutorialClose;

        [SerializeField]
        private int menuType;

        public TutorialActivator()
        {
        }


        public void Start()
        {
            // AddEvent subscribes only once, so Start running on several activators does not add
            // duplicate close handlers.
            tutorialClose.AddEvent();
        }

        public void OnClick()
        {
            if (audioManager != null)
            {
                // The sound plays only when an audio manager is assigned and the SFX setting is
                // on.
                if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            foreach (GameObject go in ObjectsToActivate)
            {
                go.SetActive(true);
            }

            foreach (GameObject go in ObjectsToDeactivate)
            {
                go.SetActive(false);
            }

            // The menu is created before Show and SetMenuType are called on the controller.
            LoadTutorialMenu();
            ManagerController.Instance.GetTutorialController().Show();
            ManagerController.Instance.GetTutorialController().SetMenuType(menuType);

        }

        private void LoadTutorialMenu()
        {
            // Android and iPhone load the mobile prefab. Every other platform, the editor
            // included, loads the _PC prefab.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GameObject tutorial = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorials/Tutorial_Menu", typeof(GameObject)));
                // Passing false keeps the prefab's local layout relative to the canvas instead of
                // its world position.
                tutorial.transform.SetParent(parent.transform, false);

                tutorial.SetActive(true);
            }
            else
            {
                GameObject tutorial = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorials/Tutorial_Menu_PC", typeof(GameObject)));
                tutorial.transform.SetParent(parent.transform, false);
                tutorial.SetActive(true);
            }
        }

    }
}

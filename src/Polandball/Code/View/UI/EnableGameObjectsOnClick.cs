/*
 * Handles a menu button click: SendAnalyticsEvents is called for the configured MenuAction, the
 * click sound plays when an AudioSettingsView is assigned and the SFX setting is on, and then one
 * list of objects is activated and another deactivated. Activation runs first, so an object in
 * both lists ends inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine.Advertisements;
using Polandball.Code.View;

namespace Polandball.Code.View.UI
{
    public class EnableGameObjectsOnClick : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] ObjectsToActivate;

        [SerializeField]
        private GameObject[] ObjectsToDeactivate;

        [SerializeField]
        private GameTaxonomy.MENU_ACTION MenuAction;

        [SerializeField]
        private AudioClip audioclip;

        [SerializeField]
        private AudioSettingsView audioManager;

        public void OnClick()
        {
            SendAnalyticsEvents();

            if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
            {
                audioManager.PlaySound(audioclip);
            }

            foreach (GameObject go in ObjectsToActivate)
            {
                go.SetActive(true);
            }

            foreach (GameObject go in ObjectsToDeactivate)
            {
                go.SetActive(false);
            }
        }

        private void SendAnalyticsEvents()
        {
            // Branches on the inspector-set MenuAction; values not listed match no case and fall
            // out of the switch.
            switch(MenuAction)
            {
                case GameTaxonomy.MENU_ACTION.MENU_ACTION_CONTINUE:
                    break;
                case GameTaxonomy.MENU_ACTION.MENU_ACTION_TUTORIAL_NO:
                    break;
                case GameTaxonomy.MENU_ACTION.MENU_ACTION_NONE:
                    break;
            }
        }
    }
}

/*
 * Handles menu buttons for starting, leaving and restarting play by setting
 * ManagerController.PlayerMode and calling the controllers. OnClick resets saved data through the
 * XML controller and refreshes the properties text only when that succeeds. OnClickHide prepares a
 * run with WAIT_BEFORE_PLAY and resets the spawner time and rocket health. OnMenuBack returns to
 * MENU and ends the run as BUTTON_BACK.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Polandball.Code.View;

namespace Polandball.Code.View.UI
{
    public class NewGame : MonoBehaviour
    {
        [SerializeField]private GameObject ContinueButton;

        public void OnClick()
        {
            ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.MENU;

            if (ManagerController.Instance.GetXMLController().Reset())
            {
                ManagerController.Instance.GetUpgradeController().ChangePlayer_PropertiesText();
            }
            else
            {
                Debug.LogError("Reset error");
            }
        }

        public void OnClickHide()
        {
            ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.WAIT_BEFORE_PLAY;
            ManagerController.Instance.GetSpawnerController().ResetTime();
            ManagerController.Instance.GetRocketController().ResetHealth();
        }

        public void OnMenuBack()
        {
            ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.MENU;
            ManagerController.Instance.GetRocketController().EndGame(false, GameTaxonomy.ENDGAME.BUTTON_BACK);
        }

        public void OnClickWithoutContinueButton()
        {
            // LoadObjects activates the continue button only when NEW_GAME is off, so this resets
            // only when there is nothing to continue; activeInHierarchy is also false while any
            // parent is inactive.
            if (!ContinueButton.activeInHierarchy)
            {
                Debug.LogError("Reset");

                OnClick();
            }
            else
            {
                Debug.LogError("No Reset");
            }
        }
        
    }
}

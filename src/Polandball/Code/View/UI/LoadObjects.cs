/*
 * Loads saved game data once when the scene starts, then lets the menu run. Start sets PlayerMode
 * to NONE. The first Update loads settings and status, attributes and upgrades through the XML
 * controller and, only when all of them succeed, updates player properties and switches PlayerMode
 * to MENU, which DynamicTab, LoadUpgradesButton and NotEnoughMoneyView wait for. On any failure it
 * logs an error and PlayerMode stays NONE.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.View;
using UnityEngine;
using UnityEngine.UI;

namespace Polandball.Code.View.UI
{
    public class LoadObjects : MonoBehaviour
    {
        [SerializeField]
        private Text DebugText;

        [SerializeField]
        private GameObject ContinueButton;

        [SerializeField]
        private GameObject RatePanel;

        private bool m_SceneWasLoaded;

        private void Start()
        {
            m_SceneWasLoaded = false;

            ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.NONE;
        }

        private void Update()
        {
            if (!m_SceneWasLoaded)
            {
                // All three results are stored before the test, so each load runs even when an
                // earlier one fails.
                bool settingsCanBeRead = Load_Settings_States();
                bool attributesCanBeRead = ManagerController.Instance.GetXMLController().UpdateAttributesOnStart();
                bool upgradesCanBeRead = ManagerController.Instance.GetXMLController().UpdateUpgradesOnStart();

                if (attributesCanBeRead && upgradesCanBeRead && settingsCanBeRead )
                {
                    ManagerController.Instance.GetXMLController().UpdatePlayerProperties();
                    ManagerController.Instance.PlayerMode = GameTaxonomy.PLAYER_MODE.MENU;
                }
                else
                {
                    Debug.LogError("Scene can't be loaded; check db");
                }

                // FindObjectsOfTypeAll also counts inactive objects and loaded assets, not only
                // objects in the scene.
                Debug.Log("Scene loaded, Number of gameObjects:" + Resources.FindObjectsOfTypeAll<GameObject>().Length);

                // This is set whether or not loading succeeded, so a failed load is not retried on
                // later frames.
                m_SceneWasLoaded = true;
            }
        }

        /// <summary>
        /// Returns true only when both the settings and the status load.
        /// </summary>
        private bool Load_Settings_States()
        {
            // Settings, input and graphics caches load only after the settings data loads; the
            // continue button appears only when NEW_GAME is off.
            bool ret_settings = ManagerController.Instance.GetXMLController().UpdateSettingsOnStart();
            if (ret_settings)
            {
                ManagerController.Instance.GetSettingsController().LoadSettings();
                ManagerController.Instance.GetSettingsController().LoadInputCached();
                ManagerController.Instance.GetSettingsController().LoadGraphicsDetailsCache();

                if (!ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME))
                {
                    ContinueButton.SetActive(true);
                }
            }

            bool ret_status = ManagerController.Instance.GetXMLController().UpdateStatusOnStart();
            // The rate panel is considered only when status loaded and a network is reachable. It
            // opens when the turn count exceeds the maximum and the RATE setting is on: turn 6
            // with maximum 5 opens it, while turn 5 only logs.
            if (ret_status && Application.internetReachability != NetworkReachability.NotReachable)
            {
                bool isRatePanel = ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.RATE);
                int turn = ManagerController.Instance.GetUpgradeController().GetTurnNumber();
                int turnMax = ManagerController.Instance.GetUpgradeController().GetMaxRateNumber();

                if (turn > turnMax && isRatePanel)
                {
                    RatePanel.SetActive(true);
                }
                else
                {
                    Debug.Log("Rate app on store:" + turn + " /" + turnMax + " internet:  " + Application.internetReachability + " rate:" + isRatePanel);
                }
            }

            return ret_status && ret_settings;
        }
    }
}

/*
 * Buys the next level of the attribute chosen in ManagerController. On click it asks the upgrade
 * controller for the price of level Selected_Attribute_Index + 1. If total money covers that
 * price, it deducts the price, upgrades the attribute and plays the success clip. Otherwise it
 * plays the failure clip and calls NotEnoughMoney. Either clip plays only when an audio manager is
 * set and the SFX setting is on.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model;
using UnityEngine.Advertisements;

namespace Polandball.Code.View.UI
{
    class ClickOnAttributeBuyButton : MonoBehaviour
    {

        [SerializeField]
        private AudioClip audioclip;

        [SerializeField]
        private AudioClip audioclip_failed;

        [SerializeField]
        private AudioSettingsView audioManager;

        public void OnClick()
        {

            // With index 2, this asks for the price of level 3. A price of -1 ends the click with
            // no sound and no change.
            float price = ManagerController.Instance.GetUpgradeController().GetAttributePrice(ManagerController.Instance.Selected_Attribute, ManagerController.Instance.Selected_Attribute_Index + 1);
            if (price == -1)
                return;
            float playerMoney = ManagerController.Instance.GetTotalMoney();

            // Equal money is enough: a price of 500 with 500 money leaves 0.
            if (price <= playerMoney)
            {
                if (price <= playerMoney)
                {
                    // Money is written before UpdateAttributes runs. A false result from
                    // UpdateAttributes is only logged, and the new money value stays.
                    ManagerController.Instance.GetUpgradeController().UpdateStatus(GameTaxonomy.PLAYER_STATUS.MONEY, playerMoney - price);
                }
                if (!ManagerController.Instance.GetUpgradeController().UpdateAttributes(ManagerController.Instance.Selected_Attribute, ManagerController.Instance.Selected_Attribute_Index + 1))
                {
                    Debug.LogError("Update attribute false");
                }
                if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip);
                }
            }
            else
            {
                if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclip_failed);
                }

                ManagerController.Instance.GetUpgradeController().NotEnoughMoney();
            }
        }
    }
}

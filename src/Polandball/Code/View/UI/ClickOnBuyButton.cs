/*
 * Buy/select button for the item and model that ClickOnUpgradeButton.OnClick stores in
 * ManagerController. A model that is already bought is only equipped through UpdateItems. An
 * unbought model is bought if money allows: it is marked bought, its price is deducted, it is
 * equipped and, when that succeeds, made available. While enabled, the button shows total money
 * and keeps it current through the rocket controller's OnTotalMoneyEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model;
using Polandball.Code.Controller;

namespace Polandball.Code.View.UI
{
    public class ClickOnBuyButton : MonoBehaviour
    {

        [SerializeField]
        private Text TotalMoneyText;

        [SerializeField]
        private AudioClip audioclipSelect;

        [SerializeField]
        private AudioClip audioclipBuying;


        [SerializeField]
        private AudioClip audioclipBuyingFailed;

        [SerializeField]
        private AudioSettingsView audioManager;


        /// <summary>
        /// The label is filled at once from the controller, then kept current by the event. Because
        /// the handler is added here and removed in OnDisable, a disabled button gets no updates
        /// and each enable adds the handler only once.
        /// </summary>
        public void OnEnable()
        {
            TotalMoneyText.text = ManagerController.Instance.GetTotalMoney().ToString();
            ManagerController.Instance.GetRocketController().OnTotalMoneyEvent += ClickOnBuyButton_OnTotalMoneyEvent;
        }

        public void OnDisable()
        {
            // Removes the handler added in OnEnable.
            ManagerController.Instance.GetRocketController().OnTotalMoneyEvent -= ClickOnBuyButton_OnTotalMoneyEvent;
        }



        public void OnClick()
        {

            // The bought flag is looked up by model alone; the item is not part of this check.
            bool isBought =ManagerController.Instance.GetUpgradeController().GetIsBought(ManagerController.Instance.Selected_UpgradeModel);

            // selected only
            if (isBought)
            {
                
                // The select path plays the select clip and equips the model, with no money
                // change.
                if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                {
                    audioManager.PlaySound(audioclipSelect);
                }
              
                ManagerController.Instance.GetUpgradeController().UpdateItems(ManagerController.Instance.Selected_Item, ManagerController.Instance.Selected_UpgradeModel);
            }
            // buy + select
            else
            {
                // The price is looked up by item and model together and compared with total money.
                float price = ManagerController.Instance.GetUpgradeController().GetItemPrice(ManagerController.Instance.Selected_Item, ManagerController.Instance.Selected_UpgradeModel);
                float playerMoney = ManagerController.Instance.GetTotalMoney();

                // Equal money is enough: a price of 1500 with 2000 money leaves 500.
                if (price <= playerMoney)
                {
                 
                    if (!isBought)
                    {
                        // The model is flagged bought (1) before money is deducted and before
                        // UpdateItems runs. If UpdateItems then fails, the flag and the deduction
                        // stay and only an error is logged.
                        ManagerController.Instance.GetUpgradeController().SetIsBought(ManagerController.Instance.Selected_UpgradeModel, 1);
                    }

                    if (price <= playerMoney && !isBought)
                    {
                        ManagerController.Instance.GetUpgradeController().UpdateStatus(GameTaxonomy.PLAYER_STATUS.MONEY, playerMoney - price);
                    }

                    // upgrade this item to all relevant items
                    if (ManagerController.Instance.GetUpgradeController().UpdateItems(ManagerController.Instance.Selected_Item, ManagerController.Instance.Selected_UpgradeModel))
                    {
                        // Availability is granted only when UpdateItems returned true.
                        ManagerController.Instance.GetUpgradeController().MakeAvailability(ManagerController.Instance.Selected_Item, ManagerController.Instance.Selected_UpgradeModel);
                    }
                    else
                    {
                        // error
                        Debug.LogError("Polandball:Error: Buy action failed for" + ManagerController.Instance.Selected_UpgradeModel);
                    }

                    // sound
                    if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                    {
                        // The purchase clip plays whether or not UpdateItems succeeded.
                        audioManager.PlaySound(audioclipBuying);
                    }




                }
                else
                {

                    // sound
                    if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
                    {
                        audioManager.PlaySound(audioclipBuyingFailed);
                    }

                    // With too little money, only the failure clip and NotEnoughMoney run; nothing
                    // else changes.
                    ManagerController.Instance.GetUpgradeController().NotEnoughMoney();
                }
            }
         
        }

        /// <summary>
        /// The int argument is ignored. The label reads GetTotalMoney again, so it shows the
        /// controller's value at that moment.
        /// </summary>
        void ClickOnBuyButton_OnTotalMoneyEvent(int totalMoney)
        {
            TotalMoneyText.text = ManagerController.Instance.GetTotalMoney().ToString();
           
        }
    }
}

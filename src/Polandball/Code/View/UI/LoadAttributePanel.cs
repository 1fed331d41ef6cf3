/*
 * Shows one player attribute's upgrade level, its current and next effect, the next price and the
 * player's money, and refreshes them as the level or money changes. OnEnable subscribes to the
 * upgrade controller's attribute-change event and the rocket controller's money event, reads the
 * selected attribute, index and image from ManagerController, then renders through SetUI.
 * OnDisable removes both handlers, so repeated enables do not stack subscriptions.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Polandball.Code.View.UI
{
    class LoadAttributePanel : MonoBehaviour
    {
        [SerializeField]private Text AttributeName;
        [SerializeField]private Text CurrentValue;
        [SerializeField]private Text NextValue;
        [SerializeField]private Image AttributeImage;
        [SerializeField]private Text TotalMoneyValue;
        [SerializeField]private Button BuyButton;

        private GameTaxonomy.PLAYER_ATTRIBUTES m_attribute;
        private int m_index;

         void OnDisable()
        {
            ManagerController.Instance.GetUpgradeController().OnChangeAttributeEvent -= Instance_OnChangeAttributeEvent;
            ManagerController.Instance.GetRocketController().OnTotalMoneyEvent -= LoadAttributePanel_OnTotalMoneyEvent;
        }

        public void Start()
        {

        }

        public void OnEnable()
        {
            ManagerController.Instance.GetUpgradeController().OnChangeAttributeEvent += Instance_OnChangeAttributeEvent;
            ManagerController.Instance.GetRocketController().OnTotalMoneyEvent += LoadAttributePanel_OnTotalMoneyEvent;

            m_index = ManagerController.Instance.Selected_Attribute_Index;
            m_attribute = ManagerController.Instance.Selected_Attribute;

            AttributeImage.sprite = ManagerController.Instance.Selected_Attribute_Image.sprite;

            SetUI(m_index);
        }

        void Instance_OnChangeAttributeEvent(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index)
        {
            // Stores the new index on ManagerController so the next OnEnable opens at it, then
            // renders with the attribute captured in OnEnable.
            ManagerController.Instance.Selected_Attribute_Index = index;

            SetUI(index);
        }

        private void SetUI(int index)
        {
            // The button is re-enabled on every render, so a disable from an earlier maxed-out
            // level does not carry over.
            BuyButton.interactable = true;

            // The shown maximum is GetMaxForAttribute minus one, so a maximum of 10 at index 3
            // reads "<name> 3 / 9".
            AttributeName.text = ManagerController.Instance.GetUpgradeController().GetAttributeNameText(m_attribute) + " " + index + " / " + (ManagerController.Instance.GetUpgradeController().GetMaxForAttribute(m_attribute) - 1);

            float current = ManagerController.Instance.GetUpgradeController().GetAttributeValue(m_attribute, index);
            // Values are percentages around 100: 112.5 shows +12.5% and 85 shows -15%, with the
            // sign coming from the negative number itself. A value of -1 is only logged and leaves
            // CurrentValue unchanged.
            if (current != -1)
            {
                if (current >= 100)
                {
                    CurrentValue.text = "Current: <color=#00ff00ff>+" + Math.Round(current - 100, 2) + "%</color>";
                }
                else
                {
                    CurrentValue.text = "Current: <color=#00ff00ff>" + Math.Round(current - 100, 2) + "%</color>";
                }
            }
            else
            {
                Debug.LogError("Index out of range");
            }

            int next_price = ManagerController.Instance.GetUpgradeController().GetAttributePrice(m_attribute, index + 1);
            float next_value = ManagerController.Instance.GetUpgradeController().GetAttributeValue(m_attribute, index + 1);
            // The next step shows only when both the price and the value for index + 1 are valid;
            // if either is -1 and the value is not -2, NextValue keeps its previous text.
            if (next_price != -1 && next_value != -1)
            {
                if (next_value >= 100)
                {
                    NextValue.text = "Next: <color=#00ff00ff>+" + Math.Round(next_value - 100, 2) + "%</color> " + "<color=#ff0000ff>Price:" + next_price + "</color>";
                }
                else
                {
                    NextValue.text = "Next: <color=#00ff00ff>" + Math.Round(next_value - 100, 2) + "%</color> " + "<color=#ff0000ff>Price:" + next_price + "</color>";
                }
            }
            else if (next_value == -2)
            {

                // A next value of -2 blanks the next step and disables buying.
                NextValue.text = string.Empty;
                BuyButton.interactable = false;
            }
            
            // Money is read here once; after that the money event handler keeps it current.
            TotalMoneyValue.text = ManagerController.Instance.GetTotalMoney().ToString();
        }

        void LoadAttributePanel_OnTotalMoneyEvent(int totalMoney)
        {
            TotalMoneyValue.text = totalMoney.ToString();
        }
    }
}

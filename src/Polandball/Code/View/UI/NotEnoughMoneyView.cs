/*
 * Shows a not-enough-money popup by activating parent when the upgrade controller raises
 * OnNotEnoughMoney, and hides it again through OnClick.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using UnityEngine.UI;

namespace Polandball.Code.View.UI
{
    public class NotEnoughMoneyView : MonoBehaviour
    {

        [SerializeField]
        private GameObject parent;

        private bool m_FirstFrame = true;
        // Use this for initialization
        void Start()
        {

        }

        void NotEnoughMoneyView_OnNotEnoughMoney()
        {
            parent.SetActive(true);
        }

        // Update is called once per frame
        void Update()
        {
            // m_FirstFrame starts true and is never reset, so the handler is subscribed once, on
            // the first Update in MENU mode, and the popup is hidden at that point.
            if (m_FirstFrame == true && ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU)
            {
                m_FirstFrame = false;

                ManagerController.Instance.GetUpgradeController().OnNotEnoughMoney += NotEnoughMoneyView_OnNotEnoughMoney;

                OnClick();
            }
        }

        public void OnClick()
        {
            parent.SetActive(false);
        }
    }
}

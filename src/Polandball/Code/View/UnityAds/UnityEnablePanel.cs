/*
 * Shows the last round's coin total in a label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Polandball.Code.View.UnityAds {
    public class UnityEnablePanel : MonoBehaviour {
        [SerializeField]
        private Text LastWin;
        /// <summary>
        /// OnEnable runs on every activation, so the total is refreshed each time the panel
        /// reappears.
        /// </summary>
        void OnEnable()
        {
            LastWin.text = " Last round you collected: " + Code.Controller.ManagerController.Instance.GetRocketController().GetLastRound() + " coins";
        }

        void Start()
        {

        }

        void Update()
        {

        }
    }
}

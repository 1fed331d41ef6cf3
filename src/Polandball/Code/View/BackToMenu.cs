using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
    public class BackToMenu : MonoBehaviour
    {
        [SerializeField]
        private BackAndExitView BackAndExitView;
        [SerializeField]
        private PauseButtonView PauseButtonScript;

        public BackToMenu()
        {

        }

        // Use this for initialization
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        public void Click()
        {
            // Time scale goes back to 1 before the game ends, so ending while paused does not
            // leave time stopped; the pause view is released, as ClickNo does, for the next round.
            Time.timeScale = 1.0f;
            PauseButtonScript.ChangeSprite();
            ManagerController.Instance.GetRocketController().EndGame(false, GameTaxonomy.ENDGAME.BUTTON_BACK);
        }

        /// <summary>
        /// Declining hands back to the back-and-exit view and updates the pause button sprite.
        /// </summary>
        public void ClickNo()
        {
            this.BackAndExitView.MenuBackNo();
            PauseButtonScript.ChangeSprite();
        }
    }
}

/*
 * Restores menu buttons after a tutorial closes.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View.Tutorials
{
    /// <summary>
    /// When the close event is triggered, on tutorial close it activates some buttons that request it.
    /// </summary>
    public class Tutorial_Load : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] ObjectsToActivate_MainMenu;
        [SerializeField]
        private GameObject[] ObjectsToActivate_EndGameMenu;

        /// <summary>
        /// Guards AddEvent so repeated calls subscribe the handler only once.
        /// </summary>
        private bool m_eventAdded;

        public Tutorial_Load()
        {
        }

        public void AddEvent()
        {
            if (!m_eventAdded)
            {
                ManagerController.Instance.GetTutorialController().OnTutorialClose += Tutorial_Load_OnTutorialClose;
                m_eventAdded = true;
            }
        }

        /// <summary>
        /// Hides this object first. The unbraced if covers only the main-menu loop, so the end-game
        /// objects are activated whatever the menu type is.
        /// </summary>
        void Tutorial_Load_OnTutorialClose()
        {
            gameObject.SetActive(false);
            // Menu type 0 is the value that also brings back the main-menu objects.
            if (ManagerController.Instance.GetTutorialController().GetMenuType() == 0)
                foreach (GameObject go in ObjectsToActivate_MainMenu)
                {
                    go.SetActive(true);
                }
            foreach (GameObject go in ObjectsToActivate_EndGameMenu)
            {
                go.SetActive(true);
            }
        }
    }
}

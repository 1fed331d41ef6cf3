/*
 * Registers its tutorial page objects with the tutorial controller.
 */
using Polandball.Code.Controller;
using UnityEngine;

namespace Polandball.Code.View.Tutorials
{
    public class TutorialMenu : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] Tutorials;

        public TutorialMenu() { }

        // Use this for initialization
        private void Start()
        {
            
        }

        /// <summary>
        /// This runs on every enable, so each time the object is enabled the whole array is
        /// registered again.
        /// </summary>
        private void OnEnable()
        {
            foreach (GameObject go in Tutorials)
            {
                ManagerController.Instance.GetTutorialController().AddTutorial(go);
            }

        }

        // Update is called once per frame
        private void Update()
        {

        }

    }
}

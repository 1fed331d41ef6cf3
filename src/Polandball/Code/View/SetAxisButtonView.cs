/*
 * Sends this button's axis value to the rocket while it is pressed and zero when released; Start
 * and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
    public class SetAxisButtonView : MonoBehaviour
    {
        [SerializeField]
        RocketView Rocket = null;

        [SerializeField]
        float AxisValue = 0;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnClick()
        {
            Rocket.SetAxis(AxisValue);
        }

        /// <summary>
        /// Sending zero on release stops the steering.
        /// </summary>
        public void OnClickUp()
        {
            Rocket.SetAxis(0);
        }


    }
}

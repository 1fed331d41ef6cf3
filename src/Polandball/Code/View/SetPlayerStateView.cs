using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
    public class SetPlayerStateView : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Clicking has no effect; the handler body is empty.
        /// </summary>
        public void OnClick()
        {
        }


    }
}

using UnityEngine;

namespace PolandBall.PolandSoomla
{
    public class StoreBuy : MonoBehaviour
    {
        // Use this for initialization
        private void Start()
        {

        }

        // Update is called once per frame
        private void Update()
        {

        }

        /// <summary>
        /// Button handler that only writes a log line.
        /// </summary>
        public void OnClick()
        {
            Debug.Log("Here");
        }
    }
}

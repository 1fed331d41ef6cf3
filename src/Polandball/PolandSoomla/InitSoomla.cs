using UnityEngine;

namespace PolandBall.PolandSoomla
{
    /// <summary>
    /// Start and Update are empty, so this component has no effect.
    /// </summary>
    public class InitSoomla : MonoBehaviour
    {
        // Use this for initialization
        private void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {

        }
    }
}

/*
 * Reads keyboard steering: A or Left Arrow gives -1, D or Right Arrow gives 1, and no key gives 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.RocketMovement
{
    public class ArrowMovement : IRocketMovement
    {
        Camera m_mainCamera;

        public ArrowMovement(Camera MainCamera)
        {
            m_mainCamera = MainCamera;
        }

        public void SetCamera(Camera camera)
        {
            m_mainCamera = camera;
        }

        public float GetAxis(
            Transform playerTransform,
            bool isBreak,
            bool isBoost,
            GameTaxonomy.UP_TYPE upType,
            Text DebugText)
        {
            // Left is checked first, so holding a left key and a right key together returns -1
            // instead of cancelling out.
            if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
            {
                return -1;
            }
            if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Does nothing, because the axis is read from the keyboard on every GetAxis call.
        /// </summary>
        public void SetAxis(float axis) {} 
    }
}

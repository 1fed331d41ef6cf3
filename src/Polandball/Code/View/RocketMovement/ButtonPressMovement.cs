/*
 * Returns whatever axis value was last passed to SetAxis and ignores every GetAxis argument. The
 * value is 0 until SetAxis is first called and stays until it is changed.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.RocketMovement
{
    public class ButtonPressMovement : IRocketMovement
    {
        float m_axis;

        public void SetCamera(Camera camera) {}

        public float GetAxis(
            Transform playerTransform,
            bool isBreak,
            bool isBoost,
            GameTaxonomy.UP_TYPE upType,
            Text DebugText)
        {
            return m_axis;
        }

        public void SetAxis(float axis)
        {
            m_axis = axis;
        }
    }
}

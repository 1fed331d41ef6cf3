/*
 * Turns device tilt into a steering axis of -1, 0 or 1 from the accelerometer's x reading. The
 * constructor subscribes to the end-game event, whose handler resets Unity's input axes.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;


namespace Polandball.Code.View.RocketMovement
{
    public class AccelerometerMovement : IRocketMovement
    {
        /// <summary>
        /// Subscribing here needs ManagerController.Instance and its rocket controller to exist
        /// when this object is constructed.
        /// </summary>
        public AccelerometerMovement()
        {
            ManagerController.Instance.GetRocketController().EndGameEvent += Accelerometer_EndGameEvent;
        }

        public float GetAxis(
            Transform playerTransform,
            bool isBreak,
            bool isBoost,
            GameTaxonomy.UP_TYPE upType,
            Text DebugText)
        {
            // Tilts under 0.15 in magnitude give 0. Beyond that only the direction counts, so
            // readings of 0.2 and 0.9 both give 1.
            if (Mathf.Abs(Input.acceleration.x) >= 0.15f)
            {
                return Input.acceleration.x > 0 ? 1 : -1;
            }
            return 0;
        }

        void Accelerometer_EndGameEvent(GameTaxonomy.ENDGAME type)
        {
            Input.ResetInputAxes();
        }

        public void SetCamera(Camera camera) {}

        public void SetAxis(float axis) {}
    }
}

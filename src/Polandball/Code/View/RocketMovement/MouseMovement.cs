/*
 * Steers toward the cursor while the left mouse button is held. The cursor is projected into the
 * world at the rocket's depth and compared with an up direction, giving -1 or 1 for the side it
 * lies on. The result is 0 when the cursor is nearly straight ahead or the button is up.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;


namespace Polandball.Code.View.RocketMovement
{
    public class MouseMovement : IRocketMovement
    {
        Camera m_mainCamera;

        public MouseMovement(Camera MainCamera)
        {
            m_mainCamera = MainCamera;
        }

        public float GetAxis(
            Transform playerTransform,
            bool isBreak,
            bool isBoost,
            GameTaxonomy.UP_TYPE upType,
            Text DebugText)
        {
            Vector3 upVector = Vector3.up;

            // AXIS_UP compares against world up; PLAYER_UP compares against the rocket's own
            // facing, so steering is relative to where the rocket points.
            switch (upType)
            {
                case GameTaxonomy.UP_TYPE.AXIS_UP:
                    break;
                case GameTaxonomy.UP_TYPE.PLAYER_UP:
                    upVector = playerTransform.up;
                    break;
            }

            var rocketPos = (Vector2)playerTransform.position;
            // pointBehind lies one unit behind the rocket along upVector, so v1 equals upVector.
            var pointBehind = (Vector2)(playerTransform.position - upVector);

            var mouse_pos = Input.mousePosition;
            // Setting z to the depth between camera and rocket makes ScreenToWorldPoint return a
            // point on the rocket's plane instead of one at the camera.
            mouse_pos.z = playerTransform.position.z - m_mainCamera.transform.position.z;
            mouse_pos = m_mainCamera.ScreenToWorldPoint(mouse_pos);
            var v1 = rocketPos - pointBehind;
            var v2 = rocketPos - (Vector2)mouse_pos;

            var axis = 0f;

            if(Input.GetMouseButton(0))
            {
                // An angle of 175 degrees or more means v2 points almost opposite upVector, that
                // is, the cursor is within 5 degrees of straight ahead, and axis stays 0.
                if(Vector2.Angle(v1,v2)<175f)
                {
                    // With world up, the cross product's z equals mouse.x minus rocket.x. For
                    // example, rocket at (0,0) and cursor at (3,2) give v2 = (-3,-2), z = 3 and
                    // axis 1. A cursor directly behind gives z = 0, and Mathf.Sign(0) returns 1.
                    axis = Mathf.Sign(Vector3.Cross(v1,v2).z);
                }
            }

            return axis;

        }

        public void SetCamera(Camera camera)
        {
            m_mainCamera = camera;
        }


        public void SetAxis(float axis) {}


    }
}

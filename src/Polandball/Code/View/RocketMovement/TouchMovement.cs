/*
 * Turns the touches on screen into a steering value of -1, 0 or +1 for the rocket. GetAxis counts
 * the touches that have not ended or been canceled, then picks a path. One touch with neither
 * boost nor brake steers through SingleTouch. Two touches while boosting or braking steer through
 * MultiTouch. Any other case returns 0. SingleTouch stores the finger id and sets the flag that
 * MultiTouch reads, so which touch steers during a two-finger gesture depends on the earlier
 * single-touch frames. The end-game event clears that flag.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

using UnityEngine.EventSystems;

using UnityEngine.UI;


namespace Polandball.Code.View.RocketMovement
{
    public class TouchMovement : IRocketMovement
    {
        /// <summary>
        /// Projects screen touches onto the player's plane in world space.
        /// </summary>
        Camera m_mainCamera;

        /// <summary>
        /// Set by SingleTouch and cleared on end of game and in some GetAxis branches; MultiTouch
        /// reads it to choose which touch index steers.
        /// </summary>
        private bool m_MultiTouch_ScreenFirst;

        /// <summary>
        /// Finger id of touch index 0 from the last single-touch frame; MultiTouch branches on it.
        /// </summary>
        int fingerId;
        bool screenFirst;

        public TouchMovement(Camera MainCamera)
        {
            // Subscribes at construction, so the manager's rocket controller must already exist.
            ManagerController.Instance.GetRocketController().EndGameEvent += TouchMovement_EndGameEvent;
            m_mainCamera = MainCamera;
        }

        private void TouchMovement_EndGameEvent(GameTaxonomy.ENDGAME type)
        {
            Input.ResetInputAxes();

            m_MultiTouch_ScreenFirst = false;
        }

        public float GetAxis(Transform playerTransform, bool isBreak, bool isBoost, GameTaxonomy.UP_TYPE upType, Text DebugText)
        {
            Vector3 upVector = Vector3.up;
            // PLAYER_UP steers relative to the rocket's own heading; otherwise world up is used.
            if (upType == GameTaxonomy.UP_TYPE.PLAYER_UP) upVector = playerTransform.up;

            // Ended and canceled touches still appear in Input.touches for that frame, so they are
            // left out of the count.
            int fingerCount = 0;
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                    fingerCount++;
            }

            if (fingerCount == 1 && !isBoost && !isBreak)
            {
                screenFirst = false;
                fingerId = Input.GetTouch(0).fingerId;
                return SingleTouch(playerTransform, upVector, DebugText, 0);
            }
            else if (fingerCount == 1)
            {
                // A single touch while boosting or braking gives no steering and clears the
                // single-touch flag.
                if (isBoost == true || isBreak == true)
                {
                    m_MultiTouch_ScreenFirst = false;
                    return 0;       
                }
            }
            else if (fingerCount == 2 )
            {
                if (isBoost == true || isBreak == true)
                {
                    return MultiTouch(playerTransform, upVector, DebugText);
                }
            }
            // Two touches without boost or brake return 0 but keep both flags, unlike the
            // fall-through below, which clears them.
            if(fingerCount == 2 && isBoost == false && isBreak == false) {
                return 0;
            }
            screenFirst = false;
            m_MultiTouch_ScreenFirst = false;
            return 0;
        }

        private float SingleTouch(Transform playerTransform, Vector3 up, Text DebugText, short finger)
        {
            Vector2 playerPos = playerTransform.position;
            // The point one unit behind along up makes v1 equal to up.
            Vector2 pointBehind = (playerTransform.position - up);
            Vector3 touchPos = Input.GetTouch(finger).position;

            // Depth from camera to player, so ScreenToWorldPoint lands on the player's plane.
            touchPos.z = playerTransform.position.z - m_mainCamera.transform.position.z;
            touchPos = m_mainCamera.ScreenToWorldPoint(touchPos);
            Vector3 v1 = playerPos - pointBehind;
            Vector3 v2 = playerPos - (Vector2)touchPos;
            m_MultiTouch_ScreenFirst = true;

            // Touches within 5 degrees of straight ahead give 0. With up (0,1), a touch one unit
            // to the right gives v2 (-1,0), cross z = 1, so +1; a touch to the left gives -1.
            if (Vector2.Angle(v1, v2) < 175 && !EventSystem.current.IsPointerOverGameObject(Input.GetTouch(finger).fingerId)) {
                return Mathf.Sign(Vector3.Cross(v1, v2).z);
            }
            return 0;
        }

 
        private float MultiTouch(Transform player, Vector3 up, Text DebugText)
        {
            Vector2 playerPos = player.position;
            Vector2 pointBehind = (player.position - up);
            Vector3 touchPos;
            // Chooses touch index 0 or 1 from the stored finger id and both flags.
            if (fingerId == 0)
            {
                if (m_MultiTouch_ScreenFirst == false)
                {
                    if (screenFirst == false)
                        touchPos = Input.GetTouch(1).position;
                    else touchPos = Input.GetTouch(0).position;
                }
                else
                {
                    touchPos = Input.GetTouch(0).position;
                    screenFirst = true;
                }
            }
            else if (fingerId == 1)
            {
                screenFirst = false;
                if (m_MultiTouch_ScreenFirst == true)
                    touchPos = Input.GetTouch(1).position;
                else touchPos = Input.GetTouch(1).position;
            }
            else touchPos = new Vector3(0, 0, 0);

            touchPos.z = player.position.z - m_mainCamera.transform.position.z;
            touchPos = m_mainCamera.ScreenToWorldPoint(touchPos);
            Vector3 v1 = playerPos - pointBehind;
            Vector3 v2 = playerPos - (Vector2)touchPos;

            if (Vector2.Angle(v1, v2) < 175 && !EventSystem.current.IsPointerOverGameObject())
            {
                return Mathf.Sign(Vector3.Cross(v1, v2).z);
            }
            return 0;
        }

        public void SetCamera(Camera camera)
        {
            m_mainCamera = camera;
        }

        public void SetAxis(float axis)
        {

        }
    }
}

using Polandball.Code.Controller;
using Polandball.Code.ControllerInterface;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View
{
    /// <summary>
    /// Keeps the main camera following the player through the camera controller.
    /// </summary>
    class CameraView : MonoBehaviour
    {

        [SerializeField]
        Camera mainCamera;
        [SerializeField]
        GameObject player;
        [SerializeField]
        float BonusChaseSpeed;
        [SerializeField]
        float cameraZoomZ;
        [SerializeField]
        Vector2 OffsetFromPlayer = Vector2.zero;    //So that I do not have to include in the code a camera that follows a local speed

        //With Awake and not Start, a Start of Background can work proprily
        void Awake()
        {
            // Every Awake runs before any Start. The camera is therefore already placed when
            // BackGroundView.Start reads its position to scale the plane.
            ManagerController.Instance.GetCameraController().UpdateCamera(mainCamera, player.transform.position, OffsetFromPlayer, BonusChaseSpeed, cameraZoomZ);
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void FixedUpdate()
        {
            // Follows on the fixed timestep rather than once per rendered frame.
            ManagerController.Instance.GetCameraController().UpdateCamera(mainCamera, player.transform.position, OffsetFromPlayer, BonusChaseSpeed, cameraZoomZ);
        }

        public float GetCameraZoom() {
            return cameraZoomZ;
        }
    }
}

/*
 * Keeps a background plane behind the player and scrolls a parallax material on it. Start moves
 * the plane to the origin and has the background controller size it from the camera position,
 * plane position, field of view and SuperDuperFactor. While playing, each frame the controller
 * gives the plane's next position from the player position, ChaseSpeed and Delta. It also offsets
 * ParallaxMaterial from the player's velocity, ParallaxSpeed and the OX/OY axis flags.
 */
using Polandball.Code.Controller;
using Polandball.Code.ControllerInterface;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;

namespace Polandball.Code.View
{
    class BackGroundView:MonoBehaviour
    {
        [SerializeField]
        private Camera MainCamera;
        [SerializeField]
        private RocketVelocityView player;

        [SerializeField]
        private float ChaseSpeed, SuperDuperFactor = 2;
        [SerializeField]
        private Vector3 Delta;
        [SerializeField]
        private bool OX = true, OY = true;
        [SerializeField]
        private float ParallaxSpeed;
        [SerializeField]
        private Material ParallaxMaterial;

        //Scale based on Camera.
        private void Start()
        {
            // Without a camera the plane keeps its scene position and scale, and only a log
            // message is written.
            if(MainCamera != null)
            {
                // The plane is placed at the origin first because its position is an input to
                // PlaneScale.
                transform.position = new Vector3(0, 0, 0);
                transform.localScale = ManagerController.Instance.GetBackGroundController().PlaneScale(MainCamera.transform.position, transform.position, MainCamera.fieldOfView, SuperDuperFactor);
            }
            else
                Debug.Log("MainCamera is null in BackGroundView");
        }

        //Follow the player and move the parallax.
        private void Update()
        {
            // Outside PLAYING (paused, menu, end) the plane and the parallax stay where they are.
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                transform.position = ManagerController.Instance.GetBackGroundController().PlaneFollow(player.transform.position, transform.position, ChaseSpeed, Delta);
                ManagerController.Instance.GetBackGroundController().ParallaxPosition(ParallaxMaterial, player.GetVelocity(), ParallaxSpeed, OX, OY);
            }
        }
    }
}

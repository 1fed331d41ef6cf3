using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View
{
    /// <summary>
    /// Keeps the background following the player and scrolls the parallax material by the player's
    /// velocity while in PLAYING or WAIT_BEFORE_PLAY.
    /// </summary>
    internal class TerrainView : MonoBehaviour
    {
        [SerializeField]
        private Camera MainCamera;
        [SerializeField]
        private GameObject player;

        [SerializeField]
        private float ChaseSpeed;
        [SerializeField]
        private float ZoomZ;

        [SerializeField]
        private float ParallaxSpeed;	// The speed we move the background at

        [SerializeField]
        private Material ParallaxMaterial;	// The material of the background, done differently because it has to keep scrolling
        [SerializeField]
        private bool OX = true;
        [SerializeField]
        private bool OY = true;

        private void Start()
        {
            ManagerController.Instance.GetRocketController().EndGameEvent += TerrainView_EndGameEvent;

            if (MainCamera != null)
            {
            }
            else
            {
                Debug.Log("MainCamera is null in TerrainView");
            }
        }

        private void TerrainView_EndGameEvent(GameTaxonomy.ENDGAME type)
        {
            // Places the background once more at game end, since Update follows the player only in
            // the two play modes.
            transform.position = ManagerController.Instance.GetTerrainController().PlaneFollow(player.transform.position, transform.position, ChaseSpeed, ZoomZ, transform.position);    //Change the position of the background above the player according to the screen
        }

        private void Update()
        {
            // In any other mode the background stays where it was last placed and the texture
            // stops scrolling.
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING || 
                ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.WAIT_BEFORE_PLAY)
            {
                transform.position = ManagerController.Instance.GetTerrainController().PlaneFollow(player.transform.position, transform.position, ChaseSpeed, ZoomZ, transform.position);    //Change the position of the background above the player according to the screen
                // The player object must have a Rigidbody2D; its current velocity drives the
                // scroll.
                Vector3 linearVelocity = player.GetComponent<Rigidbody2D>().velocity;
                ManagerController.Instance.GetTerrainController().ParallaxPosition(ParallaxMaterial, linearVelocity, ParallaxSpeed, OX, OY);
            }
        }
    }
}

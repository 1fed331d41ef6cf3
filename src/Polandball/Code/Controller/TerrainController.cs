/*
 * Works out the size and position of background planes from the camera and player, and scrolls a
 * parallax material by accumulating the player's velocity into shader offsets.
 */
using UnityEngine;

namespace Polandball.Code.Controller
{
		public class TerrainController
		{
		Vector3 m_parallaxPosition;

		string m_material_DirectionX;
		string m_material_DirectionY;

			public TerrainController()
			{
				m_parallaxPosition = Vector3.zero;

				m_material_DirectionX = "_DirectionX";
				m_material_DirectionY = "_DirectionY";
			}

			public Vector3 PlaneScale(Vector3 cameraPosition, Vector3 parallaxPosition, float fieldOfView, float superDuperFactor)
			{
				// determines the planes scale during the game

		// get distance cameraPosition - parallaxPosition
		float distanceCameraParallax = Vector3.Distance(cameraPosition, parallaxPosition);

		// A 60 degree field of view at distance 10 with factor 1 gives tan(30°) × 10 ≈ 5.77.
		float height = superDuperFactor * Mathf.Tan(0.5f * fieldOfView * Mathf.Deg2Rad) * distanceCameraParallax;
		// Width follows the screen aspect, so on a 1920 by 1080 screen it is about 1.78 times the
		// height.
		float width = height * Screen.width / Screen.height;
	
		return new Vector3(width, height, 0.1f);
			}

			public Vector3 PlaneFollow(Vector3 playerPosition, Vector3 terrainPosition, float chaseSpeed, float zoomZ, Vector3 initialPosition)
			{
				// determines the planes position during the game

				return new Vector3(playerPosition.x, terrainPosition.y, terrainPosition.z);
			}


			/// <summary>
			/// Adds velocity × speed × frame time to an offset that persists across calls and is
			/// shared by every material passed to this instance; only the flagged axes are written
			/// to the material.
			/// </summary>
			public void ParallaxPosition(Material parallaxMaterial, Vector3 playerVelocity, float parallaxSpeed,  bool changeX, bool changeY)
			{
				// plane whose material coords change over time do to its velocity	
				m_parallaxPosition += playerVelocity * parallaxSpeed * Time.deltaTime;

				if(changeX)
				{
					parallaxMaterial.SetFloat(m_material_DirectionX , m_parallaxPosition.x);
				}
				if(changeY)
				{
					parallaxMaterial.SetFloat(m_material_DirectionY , m_parallaxPosition.y);
				}

       
			}

	

		}
}

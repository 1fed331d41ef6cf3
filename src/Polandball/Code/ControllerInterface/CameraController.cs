using UnityEngine;

namespace Polandball.Code.ControllerInterface
{
	/// <summary>
	/// Chases the player with the camera and shakes it for a moment after a hard hit.
	/// </summary>
	public class CameraController
	{
		public const float CHASE_SPEED = 10f;
		public const float SHAKE_DURATION = 0.4f;
		public const float SHAKE_MAGNITUDE = 0.5f;

		private float m_ShakeStartTime = float.MinValue;

		public void UpdateCamera(Camera camera, Vector3 playerPosition, Vector2 offset, float bonusChaseSpeed, float zoomZ)
		{
			Vector3 target = new Vector3(playerPosition.x + offset.x, playerPosition.y + offset.y, zoomZ);
			float t = Mathf.Clamp01((CHASE_SPEED + bonusChaseSpeed) * Time.fixedDeltaTime);
			Vector3 position = Vector3.Lerp(camera.transform.position, target, t);

			if (Time.time - m_ShakeStartTime < SHAKE_DURATION)
			{
				position += new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * SHAKE_MAGNITUDE;
			}
			camera.transform.position = position;
		}

		// a shake
		public void Collision()
		{
			m_ShakeStartTime = Time.time;
		}
	}
}

using UnityEngine;
using Polandball.Code.Controller;

namespace Polandball.Code.ControllerInterface
{
	/// <summary>
	/// The background plane: scaled and scrolled as the terrain is, and following the player on
	/// both axes.
	/// </summary>
	public class BackGroundController : TerrainController
	{
		public Vector3 PlaneFollow(Vector3 playerPosition, Vector3 planePosition, float chaseSpeed, Vector3 delta)
		{
			Vector3 target = new Vector3(playerPosition.x + delta.x, playerPosition.y + delta.y, planePosition.z);
			if (chaseSpeed <= 0)
			{
				return target;
			}
			return Vector3.Lerp(planePosition, target, Mathf.Clamp01(chaseSpeed * Time.deltaTime));
		}
	}
}

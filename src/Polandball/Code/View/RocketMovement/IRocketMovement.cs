using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.RocketMovement
{
	/// <summary>
	/// One way of steering the rocket: the axis from -1 (left) to 1 (right) for the next step.
	/// </summary>
	public interface IRocketMovement
	{
		float GetAxis(Transform playerTransform, bool isBreak, bool isBoost, GameTaxonomy.UP_TYPE upType, Text DebugText);
		void SetAxis(float axis);
		void SetCamera(Camera camera);
	}
}

/*
 * Turns a gauge needle whenever the rocket reports its fuel.
 */
using UnityEngine;
using Polandball.Code.Controller;
using UnityEngine.UI;

namespace Polandball.Code.View
{
	public class FuelSliderView : MonoBehaviour
	{
		[SerializeField]
		private GameObject fuel_hand;

		void Start()
		{
			ManagerController.Instance.GetRocketController().OnTotalFuelEvent += m_rocketController_OnTotalFuelEvent;
		}

		

		void m_rocketController_OnTotalFuelEvent (float fuel)
		{
			var fuelFraction = fuel / ManagerController.Instance.GetRocketController().GetTotalFuel();

			// Full fuel sweeps 185 degrees to an angle of 15, empty fuel stays at 200, and half
			// fuel gives 107.5.
			var sweep = fuelFraction * 185.0f;
			var angle = 200.0f - (sweep);

			fuel_hand.transform.rotation = Quaternion.Euler (0, 0, angle);
		}
		

	}
}

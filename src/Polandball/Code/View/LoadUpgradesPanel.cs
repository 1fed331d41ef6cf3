/*
 * Shows upgrade loading progress on a slider and hides the panel after the last upgrade is
 * reported.
 */
using UnityEngine;
using Polandball.Code.Controller;
using UnityEngine.UI;

namespace Polandball.Code.View
{
	public class LoadUpgradesPanel : MonoBehaviour
	{
		[SerializeField] private Slider LoadingSlider;

		void Start () 
		{
		
			if(!m_subscribed)
			{
				m_subscribed = true;
				ManagerController.Instance.GetUpgradeController().OnLoadedEvent += this.LoadUpgradesPanel_OnLoadedEvent;
			}
			

		}

		void LoadUpgradesPanel_OnLoadedEvent (int current, int total)
		{
			LoadingSlider.maxValue = total;
			// current counts from 0: with total 5, reports 0 to 4 fill the slider from 1 to 5, and
			// report 4 hides the panel.
			LoadingSlider.value = current+1;
			
			if(current >= total - 1) // deactivate when finished loading upgrades
			{
				current = 0;
				gameObject.SetActive(false);
			}
		}
		

		void Update () 
		{
		
		}
		bool m_subscribed = false;

	}
}

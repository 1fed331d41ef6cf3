/*
 * Applies the saved graphics detail level once, when the object starts: at level 0 it deactivates
 * the Low objects and gives the Low renderers the default material, at level 1 it does the same
 * with the Medium arrays, and at any other level it changes nothing.
 */
using UnityEngine;
using Polandball.Code.Controller;

public class BallSettings : MonoBehaviour {
	
	[SerializeField] private GameObject[] deactivateLow;
	[SerializeField] private Renderer[] changeLowMaterials;
	
	[SerializeField] private GameObject[] deactivateMedium;
	[SerializeField] private Renderer[] changeMediumMaterials;
	
	[SerializeField] private Material defaultMaterial;
	
	void Start () 
	{
		if (ManagerController.Instance.GetSettingsController ().GetGraphicsDetails () == 0) 
		{
			for (var i = 0; i < deactivateLow.Length; i++) 
			{
				deactivateLow[i].SetActive(false);
			}
			for (var i = 0; i < changeLowMaterials.Length; i++)
			{
				changeLowMaterials[i].material = defaultMaterial;
			}
		} 
		else if(ManagerController.Instance.GetSettingsController ().GetGraphicsDetails () == 1) 
		{
			for (var i = 0; i < deactivateMedium.Length; i++) 
			{
				deactivateMedium[i].SetActive(false);
			}
			for (var i = 0; i < changeMediumMaterials.Length; i++)
			{
				changeMediumMaterials[i].material = defaultMaterial;
			}
		}
	}
	

	void Update () 
	{
	}
}

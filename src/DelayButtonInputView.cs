/*
 * Each frame, makes the button clickable only while the rocket controller's CanUseInput returns
 * true.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

public class DelayButtonInputView : MonoBehaviour {

	[SerializeField] private Button Button;

	void Start () 
	{
		
		
	}
	
	
	void Update () {

		Button.interactable = ManagerController.Instance.GetRocketController().CanUseInput();
	}
}

/*
 * Handles the buttons of a rating prompt. Rating and declining both call ChangeSettings with the
 * RATE setting, and rating also opens the store page. Postponing records a later turn under
 * TURN_RATE.
 */
using UnityEngine;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

public class RateAppButtons : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnRate()
	{
		ManagerController.Instance.GetSettingsController().ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.RATE);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.RenneRen.PolandBall");
	}
	
	public void OnRateLater()
	{
		// Stores the current turn number plus three; at turn 5 this stores 8.
		ManagerController.Instance.GetUpgradeController().UpdateStatus(GameTaxonomy.PLAYER_STATUS.TURN_RATE, ManagerController.Instance.GetUpgradeController().GetTurnNumber() + 3);
	}
	
	public void OnDontRate()
	{
		ManagerController.Instance.GetSettingsController().ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.RATE);
	}
}

/*
 * When enabled, plays a sound if an audio player is assigned and SFX is on. It then activates
 * every object in ObjectsToActivate and deactivates every object in ObjectsToDeactivate.
 * Deactivation runs second, so an object in both lists ends up inactive.
 */
using UnityEngine;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Controller;
using Polandball.Code.View;

public class RateApp : MonoBehaviour
{
	
    [SerializeField]
    private GameObject[] ObjectsToActivate;
	
	[SerializeField]
    private GameObject[] ObjectsToDeactivate;
	
	[SerializeField]
    private AudioClip audioclip; 
	
    [SerializeField]
    private Polandball.Code.View.AudioSettingsView audioManager;
	
	private void OnEnable()
	{
		if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
		{
            audioManager.PlaySound(audioclip);
		}
		
		foreach (GameObject go in ObjectsToActivate)
		{
			go.SetActive(true);
		}
		foreach (GameObject go in ObjectsToDeactivate)
		{
			go.SetActive(false);
		}
	}
	
	void Update()
	{
		
	}
}

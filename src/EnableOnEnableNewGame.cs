/*
 * Handles a menu button click by first playing the click sound, when an AudioSettingsView is
 * assigned and the SFX setting is on, then switching UI objects according to the NEW_GAME setting.
 * When NEW_GAME is set, the two NewGame lists are applied and ChangeSettings is then called for
 * NEW_GAME; otherwise the two ordinary lists are applied.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.View;

public class EnableOnEnableNewGame : MonoBehaviour
{
	[SerializeField]
	private GameObject[] ObjectsToActivate;

	[SerializeField]
	private GameObject[] ObjectsToActivateNewGame;

	[SerializeField]
	private GameObject[] ObjectsToDeactivate;

	[SerializeField]
	private GameObject[] ObjectsToDeactivateNewGame;

	[SerializeField]
	private AudioClip audioclip;

	[SerializeField]
	private AudioSettingsView audioManager;

	public void OnClick()
	{
		if (audioManager != null && ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX))
		{
			audioManager.PlaySound(audioclip);
		}

		if (ManagerController.Instance.GetSettingsController().GetSettings(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME))
		{
			// In both branches activation runs before deactivation, so an object listed in both
			// arrays of a branch ends inactive.
			foreach (GameObject go in ObjectsToActivateNewGame)
			{
				go.SetActive(true);
			}

			foreach (GameObject go in ObjectsToDeactivateNewGame)
			{
				go.SetActive(false);
			}

			ManagerController.Instance.GetSettingsController().ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.NEW_GAME);
		}
		else
		{
			foreach (GameObject go in ObjectsToActivate)
			{
				go.SetActive(true);
			}

			foreach (GameObject go in ObjectsToDeactivate)
			{
				go.SetActive(false);
			}
		}
	}
}

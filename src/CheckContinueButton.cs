/*
 * Shows the continue button on click, but only when the saved player settings report that a new
 * game is not pending.
 */
using UnityEngine;
using Polandball.Code.Controller;

public class CheckContinueButton : MonoBehaviour 
{
    [SerializeField]
    private GameObject ContinueButton;
    public CheckContinueButton()
    {

    }

    public void OnClick()
    {
        if (!ManagerController.Instance.GetSettingsController().GetSettings(Polandball.Code.Model.Taxonomy.GameTaxonomy.PLAYER_SETTINGS.NEW_GAME))
        {
            ContinueButton.SetActive(true);
        }
    }
}

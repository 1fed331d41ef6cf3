/*
 * Labels a settings button with the current value of one player setting and cycles that setting on
 * click. The graphics-details setting also gets extra text.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;

public class SettingsPanel : MonoBehaviour {

    [SerializeField] private UnityEngine.UI.Text Text;
    [SerializeField] private UnityEngine.UI.Text AdditionalText;
    [SerializeField] private GameTaxonomy.PLAYER_SETTINGS Settings;

	// Use this for initialization
	void Start () {
        bool isMobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        // When not running on Android or iPhone, the graphics-details panel is moved down 0.8
        // world units.
        if (!isMobile && Settings == GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS)
            transform.position = transform.position - new Vector3(0, 0.8f, 0);
        Text.text = ManagerController.Instance.GetSettingsController().GetSettings_String_Button(Settings);
        if(Settings == PLAYER_SETTINGS.GRAPHICS_DETAILS)
            AdditionalText.text = ManagerController.Instance.GetSettingsController().GraphicsAdditionalText();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnClick()
    {
        // ChangeSettings returns the label for the new value, which replaces the button text.
        // AdditionalText is written only for graphics details, so other panels never touch it.
        Text.text = ManagerController.Instance.GetSettingsController().ChangeSettings(Settings);
        if (Settings == PLAYER_SETTINGS.GRAPHICS_DETAILS)
            AdditionalText.text = ManagerController.Instance.GetSettingsController().GraphicsAdditionalText();
    }
}

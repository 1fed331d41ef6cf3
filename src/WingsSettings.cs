/*
 * Swaps wing materials by graphics-details level. Start applies the default material for level 0
 * or 1, and later level changes from the settings controller are applied in Update.
 */
using Polandball.Code.Controller;
using UnityEngine;

public class WingsSettings : MonoBehaviour {

    [SerializeField] private Renderer changeLowMaterials;
    [SerializeField] private Renderer changeMediumMaterials;
    [SerializeField] private Material defaultMaterial;
    [SerializeField] private Material WingsMaterial;
    private bool change =false;
    private int graphicsDetails;

	// Use this for initialization
	void Start () {
        ManagerController.Instance.GetSettingsController().OnChangeGraphicsDetails += WingsSettings_OnChangeGraphicsDetails;
        if (ManagerController.Instance.GetSettingsController().GetGraphicsDetails() == 0) { changeLowMaterials.material = defaultMaterial;}
        else if(ManagerController.Instance.GetSettingsController().GetGraphicsDetails() == 1) { changeMediumMaterials.material = defaultMaterial; }
    }

    /// <summary>
    /// Only records the new level and sets a pending flag; Update applies the change on the next
    /// frame.
    /// </summary>
    private void WingsSettings_OnChangeGraphicsDetails(int level)
    {
        this.graphicsDetails = level;
        this.change = true;
       
    }

    // Update is called once per frame
    void Update () {
        // Level 2 puts WingsMaterial on changeLowMaterials, and levels 0 and 1 restore
        // defaultMaterial. The flag stays set while changeLowMaterials is null, and other levels
        // are ignored.
        if (graphicsDetails == 2)
        {
            if (change)
                if (changeLowMaterials != null)
                {
                    changeLowMaterials.material = WingsMaterial;
                    change = false;
                }
                
        }
        else if (graphicsDetails == 0 || graphicsDetails == 1)
            if (change)
                if (changeLowMaterials != null)
                {
                    changeLowMaterials.material = defaultMaterial;
                    change = false;
                }

    }
}

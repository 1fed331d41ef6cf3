/*
 * Keeps the rocket status panel's labels (six rocket properties, money and distance) in step with
 * the upgrade controller. Start subscribes to three controller events: property-text change, end
 * of game and ad finished. Each handler redraws the labels through SetPropertiesText, which
 * expects a seven-float array in a fixed order. Update fills the labels once, on the first frame
 * in which the player mode is MENU.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model;
using Polandball.Code.View;
using Polandball.Code.Controller;

public class ContentUpdater_RocketStatusPanel_Text : MonoBehaviour
{

    [SerializeField]
    private Text FuelText;

    [SerializeField]
    private Text ArmorText;

    [SerializeField]
    private Text ThrustText;

    [SerializeField]
    private Text DragText;

    [SerializeField]
    private Text WeightText;

    [SerializeField]
    private Text HandlingText;

    [SerializeField]
    private Text MoneyText;

    [SerializeField]
    private Text DistanceText;

    /// <summary>
    /// Stays true until an Update sees MENU mode; after that, Update does nothing and only the
    /// event handlers change the labels.
    /// </summary>
    private bool m_firstFrame = true;

    void Start()
    {
        // ChangePlayerText_Event uses the array that comes with the event, while the end-game and
        // ad handlers read the array again from the upgrade controller.
        ManagerController.Instance.GetUpgradeController().OnChangePlayerTextEvent+= ChangePlayerText_Event;

        ManagerController.Instance.GetRocketController().EndGameEvent += OnEndGame_Event;

        ManagerController.Instance.GetRocketController().OnAdFinishedEvent += ContentUpdater_RocketStatusPanel_Text_OnAdFinishedEvent;

    }

    void ContentUpdater_RocketStatusPanel_Text_OnAdFinishedEvent()
    {
        this.SetPropertiesText(ManagerController.Instance.GetUpgradeController().GetPlayerProperties());
    }

    // Update is called once per frame
    void Update()
    {
        if (m_firstFrame)
        {
            // If the mode is never MENU, the labels keep their scene text until one of the events
            // fires.
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU)
            {
                m_firstFrame = false;
                // The controller's km number is followed by a fixed suffix, so 1200 shows as "1200
                // / 384400 KM".
                DistanceText.text = ManagerController.Instance.GetUpgradeController().GetKMNumber()+ " / 384400 KM";
                this.SetPropertiesText(ManagerController.Instance.GetUpgradeController().GetPlayerProperties());
            }
        }

    }
    /// <summary>
    /// Refreshes both the property labels and the distance label, in the same way as the first MENU
    /// frame.
    /// </summary>
    void OnEndGame_Event(GameTaxonomy.ENDGAME type)
    {
        this.SetPropertiesText(ManagerController.Instance.GetUpgradeController().GetPlayerProperties());
        DistanceText.text = ManagerController.Instance.GetUpgradeController().GetKMNumber() + " / 384400 KM";
    }

    // on change text
    void ChangePlayerText_Event(float[] properties)
    {
        this.SetPropertiesText(properties);
    }

    /// <summary>
    /// Index order is armor, weight, thrust, fuel, drag, handling, money. Each value is rounded to
    /// two decimals, so 3.14159 shows as "Armor:3.14", and money has no prefix. An array of any
    /// other length logs an error and leaves every label unchanged.
    /// </summary>
    void SetPropertiesText(float[] properties)
    {
        if (properties.Length == 7)
        {
            ArmorText.text = "Armor:" + System.Math.Round(properties[0], 2); 
            WeightText.text = "Weight:" + System.Math.Round(properties[1], 2);
            ThrustText.text = "Thrust:" + System.Math.Round(properties[2], 2);
            FuelText.text = "Fuel:" + System.Math.Round(properties[3], 2);
            DragText.text = "Drag:" + System.Math.Round(properties[4], 2);
            HandlingText.text = "Handling:" + System.Math.Round(properties[5], 2);
            MoneyText.text = string.Empty + System.Math.Round(properties[6], 2);
        }
        else
        {
            Debug.LogError("Require 7 floats values for properties");
        }
    }
}

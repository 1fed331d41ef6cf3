/*
 * After each game end, while mobile ads are enabled, either shows a panel with one of three fixed
 * messages or hides it, chosen at random. The panel starts hidden and empty, and the object
 * survives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Polandball.Code.Controller;

public class NoAdsBanner : MonoBehaviour {
    [SerializeField]
    private GameObject AdReplacement;
    [SerializeField]
    private Text AdReplacementText;

    private string[] options = { "Folllow Polandball on Facebook & Twitter", "Support us!!! Download the No Ads version", "Buy a Polandball T-Shirt from our website" };

    public void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        AdReplacementText.text = string.Empty;
        AdReplacement.SetActive(false);
        
        //Add Delegate RocketController
        ManagerController.Instance.GetRocketController().EndGameEvent += NoAdsBanner_EndGameEvent;
    }

    void NoAdsBanner_EndGameEvent(Polandball.Code.Model.Taxonomy.GameTaxonomy.ENDGAME endGameType)
    {
        if (ManagerController.Instance.MobileAdsActivated)
        {
            // The integer overload of Range excludes the upper bound, so chance is 0 to 9. Values
            // 3 to 9 show the panel, about 7 ends in 10.
            int chance = UnityEngine.Random.Range(0, 10);
            Debug.Log("Hide chance " + chance);
            if (chance > 2)
            {
                AdReplacement.SetActive(true);
                AdReplacementText.text = options[UnityEngine.Random.Range(0, options.Length)];
            }
            else
            {
                AdReplacementText.text = string.Empty;
                AdReplacement.SetActive(false);
            }
        }
    }
}

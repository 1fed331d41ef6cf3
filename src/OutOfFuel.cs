/*
 * Shows a timed fuel warning on a UI Text whenever the rocket reports its fuel level. The event
 * handler turns the level into a fraction of total fuel. It shows a yellow warning below half, a
 * red one below a fifth and an out-of-fuel message below zero, using flags so each band warns once
 * until fuel rises again. Update hides the text 1.5 s after it appears while playing, and once on
 * entering the menu.
 */
using UnityEngine;
using Polandball.Code.Controller;
using UnityEngine.UI;
using Polandball.Code.Model.Taxonomy;

public class OutOfFuel : MonoBehaviour
{
    private Text m_text;
    private float m_prevTime;
    private float m_duration = 1.5f;
    private bool m_show;
    private bool m_show_menu;
    private bool fuel_half;
    private bool fuel_deplete;

    // Use this for initialization
    void Awake ()
    {
     
    }

    void Start()
    {
        ManagerController.Instance.GetRocketController().OnTotalFuelEvent += OutOfFuel_OnTotalFuelEvent;
        m_text = gameObject.GetComponent<Text>();
        // Hiding here stops Update until the fuel event reactivates the object.
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (m_show && ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
        {
            
            // Each warning stays visible for 1.5 s while PLAYING.
            if (Time.time - m_prevTime > m_duration)
            {
                gameObject.SetActive(false);
                m_show = false;
            }
        }
        else if (!m_show_menu && ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU)
        {
            gameObject.SetActive(false);
            m_show_menu = true;
        }
    }

    void OutOfFuel_OnTotalFuelEvent(float fuel)
    {
        float fuelFraction = fuel / ManagerController.Instance.GetRocketController().GetTotalFuel();

        // Branches are tried in order, so a drop from 0.6 straight to 0.1 shows yellow first and
        // shows red only on the next report.
        if (fuelFraction >= 0.5f)
        {
            fuel_half = false;
            m_show = false;
            fuel_deplete = false;
            gameObject.SetActive(false);
        }
        else if (fuelFraction >= 0.2f && fuelFraction < 0.5f && fuel_deplete)
        {
            fuel_deplete = false;
            m_show = false;
            gameObject.SetActive(false);
        } 
        else if (fuelFraction < 0.5f && !fuel_half)
        {
            fuel_half = true;
            m_show = true;
            m_text.text = "Find more fuel";
            m_text.color = Color.yellow;
            m_prevTime = Time.time;
            gameObject.SetActive(true);
        }
        else if (fuelFraction < 0.2f && !fuel_deplete)
        {
            m_show = true;
            fuel_deplete = true;
            m_text.text = "Find more fuel";
            m_text.color = Color.red;
            m_prevTime = Time.time;
            gameObject.SetActive(true);
        }
        else if (fuelFraction < 0)
        {
            m_text.text = "Out of fuel";
            m_text.color = Color.red;
            m_prevTime = Time.time;
            m_show = true;
            m_show_menu = false;
            gameObject.SetActive(true);
        }
    }
}

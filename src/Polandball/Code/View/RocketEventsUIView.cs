/*
 * Shows floating pickup labels for money, health and fuel beside the rocket. Start caches each
 * label's Text, hides all three and subscribes to the rocket controller's collision and end-game
 * events. Each collision handler places its label next to the rocket, writes the amount and
 * restarts that label's timer, size and colour. Update then grows and fades every shown label each
 * frame and hides it once it is more than a second old. Both end-game handlers hide all labels and
 * clear their flags, so no label carries over into the next run.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;


namespace Polandball.Code.View
{
    public class RocketEventsUIView : MonoBehaviour
    {
        /// <summary>
        /// Label objects set in the Inspector; each must carry a Text component, which Start reads
        /// before hiding the objects.
        /// </summary>
        [SerializeField] GameObject UIText_Money;
        [SerializeField] GameObject UIText_Health;
        [SerializeField] GameObject UIText_Fuel;

        Text m_MoneyText;
        Text m_HealthText;
        Text m_FuelText;

        // CurrencyText
        float m_money_prev_time;
        /// <summary>
        /// Per-label animation state: the flag marks the label as shown, prev_time holds Time.time
        /// of its last trigger, and the colour is a working copy whose alpha fades. Font growth and
        /// alpha decrease are applied once per frame, not once per second.
        /// </summary>
        bool m_isMoney = false;
        Color m_money_color;
        int m_money_fontGrowth = 1;
        float m_money_alphaDecrease = 0.01f;
        int m_money_intialFont = 25;

        // Health Text
        float m_health_prev_time;
        /// <summary>
        /// Same layout as the money state, for the burger pickup label.
        /// </summary>
        bool m_isHealth = false;
        Color m_health_color;
        int m_health_fontGrowth = 1;
        float m_health_alphaDecrease = 0.01f;
        int m_health_intialFont = 25;

        // Fuel Text
        float m_fuel_prev_time;
        /// <summary>
        /// Same layout again, for the fuel label.
        /// </summary>
        bool m_isFuel = false;
        Color m_fuel_color;
        int m_fuel_fontGrowth = 1;
        float m_fuel_alphaDecrease = 0.01f;
        int m_fuel_intialFont = 25;



        /// <summary>
        /// All subscriptions go through ManagerController.Instance, so the manager and its rocket
        /// controller must exist by the time Start runs.
        /// </summary>
        void Start()
        {
            m_MoneyText = UIText_Money.GetComponent<Text>();
            m_HealthText = UIText_Health.GetComponent<Text>();
            m_FuelText = UIText_Fuel.GetComponent<Text>();

            UIText_Money.SetActive(false);
            UIText_Health.SetActive(false);
            UIText_Fuel.SetActive(false);

            ManagerController.Instance.GetRocketController().OnMoneyCollisionEvent += RocketEventsUIView_OnMoneyCollisionEvent;
            ManagerController.Instance.GetRocketController().OnBurgerCollisionEvent += RocketEventsUIView_OnBurgerCollisionEvent;
            ManagerController.Instance.GetRocketController().OnFuelCollisionEvent += RocketEventsUIView_OnFuelCollisionEvent;
            ManagerController.Instance.GetRocketController().EndGameEvent += RocketEventsUIView_EndGameEvent;
            ManagerController.Instance.GetRocketController().OnBeforeEndGameEvent += RocketEventsUIView_OnBeforeEndGameEvent;
        }

        /// <summary>
        /// Clearing the flags as well as hiding the objects keeps Update from growing and fading a
        /// hidden label.
        /// </summary>
        void RocketEventsUIView_OnBeforeEndGameEvent(GameTaxonomy.BEFORE_END_TYPE t)
        {
            UIText_Money.SetActive(false);
            UIText_Health.SetActive(false);
            UIText_Fuel.SetActive(false);

            m_isMoney = false;
            m_isHealth = false;
            m_isFuel = false;
        }


        void RocketEventsUIView_CheckPointEvent()
        {
            
        }

        /// <summary>
        /// Same reset as the before-end handler, so either event on its own leaves all labels
        /// hidden and idle.
        /// </summary>
        void RocketEventsUIView_EndGameEvent(GameTaxonomy.ENDGAME type)
        {
            UIText_Money.SetActive(false);
            UIText_Health.SetActive(false);
            UIText_Fuel.SetActive(false);

            m_isMoney = false;
            m_isHealth = false;
            m_isFuel = false;
        }

        // Fuel
        void RocketEventsUIView_OnFuelCollisionEvent(int fuel, Vector3 rocketPosition)
        {
            // The fuel label sits 3 units right and 2 below the rocket. The money and health
            // labels share the offset (+4, +1), so they overlap when both are shown.
            UIText_Fuel.transform.position = new Vector3(rocketPosition.x + 3f, rocketPosition.y - 2f, rocketPosition.z);
            UIText_Fuel.SetActive(true);
            m_isFuel = true;
            // Text, colour, timer and size are written on every trigger, so a second pickup within
            // a second restarts the label at full size and full opacity with the new amount.
            m_FuelText.text = "+" + fuel;
            m_fuel_color = Color.cyan;
            m_FuelText.color = m_fuel_color;
            m_fuel_prev_time = Time.time;
            m_FuelText.fontSize = m_fuel_intialFont;
        }

        // Health
        void RocketEventsUIView_OnBurgerCollisionEvent(int burger, Vector3 rocketPosition)
        {
            UIText_Health.transform.position = new Vector3(rocketPosition.x + 4f, rocketPosition.y + 1f, rocketPosition.z);
            UIText_Health.SetActive(true);
            m_isHealth = true;
            m_HealthText.text = "+" + burger;
            m_health_color = Color.magenta;
            m_HealthText.color = m_health_color;
            m_health_prev_time = Time.time;
            m_HealthText.fontSize = m_health_intialFont;
        }

        // Money
        void RocketEventsUIView_OnMoneyCollisionEvent(int money, Vector3 rocketPosition)
        {     
            UIText_Money.transform.position = new Vector3(rocketPosition.x + 4f, rocketPosition.y + 1f, rocketPosition.z);
            UIText_Money.SetActive(true);
            m_isMoney = true;
            // Only positive amounts get a plus sign: 5 shows "+5", -5 shows "-5" and 0 shows "0".
            if (money>0)
            {
                m_MoneyText.text = "+" + money;
            }
            else
            {
                m_MoneyText.text = money.ToString();
            }
            m_money_color = Color.green;
            m_MoneyText.color = m_money_color;
            m_money_prev_time = Time.time;
            m_MoneyText.fontSize = m_money_intialFont;
        }

        void Update()
        {
            // Labels animate and expire only while PLAYING. Time.time keeps running in other modes,
            // so a label older than one second is hidden on the first PLAYING frame.
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                UpdateMoney();
                UpdateHealth();
                UpdateFuel();
            }
        }

        /// <summary>
        /// At 60 frames per second, about 60 frames pass before the one-second limit. The font
        /// grows from 25 to roughly 85 and alpha falls from 1 to roughly 0.4, and then the label is
        /// hidden rather than faded out. A higher frame rate gives more growth and more fading in
        /// the same second.
        /// </summary>
        void UpdateFuel()
        {
            if (m_isFuel && Time.time - m_fuel_prev_time > 1.0f)
            {
                m_isFuel = false;
                UIText_Fuel.SetActive(false);
            }
            else if (m_isFuel)
            {
                m_FuelText.fontSize += m_fuel_fontGrowth;
                m_fuel_color.a -= m_fuel_alphaDecrease;
                m_FuelText.color = m_fuel_color;
            }
        }

        /// <summary>
        /// Same grow-and-fade rule as UpdateFuel, applied to the health label.
        /// </summary>
        void UpdateHealth()
        {
            if (m_isHealth && Time.time - m_health_prev_time > 1.0f)
            {
                m_isHealth = false;
                UIText_Health.SetActive(false);
            }
            else if (m_isHealth)
            {
                m_HealthText.fontSize += m_health_fontGrowth;
                m_health_color.a -= m_health_alphaDecrease;
                m_HealthText.color = m_health_color;
            }
        }

        /// <summary>
        /// Same rule again, for the money label.
        /// </summary>
        void UpdateMoney()
        {
            if (m_isMoney && Time.time - m_money_prev_time > 1.0f)
            {
                m_isMoney = false;
                UIText_Money.SetActive(false);
            }
            else if (m_isMoney)
            {
                m_MoneyText.fontSize += m_money_fontGrowth;
                m_money_color.a -= m_money_alphaDecrease;
                m_MoneyText.color = m_money_color;
            }
        }
    }
}

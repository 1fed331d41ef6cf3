/*
 * Shows a random gameplay tip in a text field, changing it only on every fourth request. A request
 * is made each time the object is enabled and at every end-game event. The end-game event also
 * resets the counter, so the end of a game always brings a new tip. The last index is kept so the
 * same tip is not shown twice in a row.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using System;
using UnityEngine;
using UnityEngine.UI;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;

namespace Polandball.Code.View.UI
{
    public class Tips : MonoBehaviour
    {

        [SerializeField] private Text TipsTextUI;
        /// <summary>
        /// A new tip is picked when m_change is a multiple of this value.
        /// </summary>
        int m_changeAt = 4;
        /// <summary>
        /// Counts ShowTip calls since the last end-game reset.
        /// </summary>
        int m_change = 0;
        /// <summary>
        /// Index of the tip on screen. It starts at 0, so a first roll of 0 becomes 1.
        /// </summary>
        int m_last;

        /// <summary>
        /// Some tips appear several times, which raises their chance of being chosen.
        /// </summary>
        private string[] tips = {"Press boost to fly faster", "Collect money to upgrade your rocket" ,
                                 "Boosters will consume more fuel", "Collect money to upgrade your rocket",
                                 "Use the brakes to avoid obstacles", "Collect money to upgrade your rocket",
                                 "North Koreaball will not hurt you", "Collect money to upgrade your rocket",
                                 "Larger Countryballs will pull you", "Chinaball is fat",
                                 "Some countryballs will push you", "Adjust graphics from settings menu",
                                 "You can turn On/Off the radar", "Adjust graphics from settings menu",
                                 "Using brakes will not consume fuel", "Adjust graphic details from settings menu",
                                 "Better wings, better handling", "Use multitouch to move",
                                 "Don't wake up Russiaball", "Romaniaball is a vampire",
                                 "Attributes will upgrade your ship", "UKball is snobby",
                                 "Hamburgers will regenerate your life", "Increase armor to take less damage",
                                 "Buy better fuselage to increase armor", "Better helmet, better aerodynamics",
                                 "Most countryballs are pure evil", "More fuel is given by Fuel Container",
                                 "North Korea cannot into flyings", "This game does have an ending",
                                 "Canadaball is... Canadaball", "No tips for you today!",
                                 "We like trolling, do you?", "I can haz hamburgers",
                                 "Netherlandsball is high... in altitude", "A tip is something useful, in this case it isn't",
                                 "A tip within a tip is called tipception", "Jamaicaball will boost you",
                                 "Netherlandsball will boost you", "Yes, you can into space!",
                                 "Romaniaball sucks... blood", "Italyball will kick you in the boost",
                                 "Vampires don't exist, except Romaniaball", "Serbiaball + axe = pain",
                                 "Japanball  + katana = a lot of pain", "Brazilball likes to hue"
        };

        void OnEnable()
        {
            ShowTip();
        }

        // Use this for initialization
        void Start()
        {
            ManagerController.Instance.GetRocketController().EndGameEvent += Tips_EndGameEvent;
        }

        private void Tips_EndGameEvent(Model.Taxonomy.GameTaxonomy.ENDGAME type)
        {
            m_change = 0;
            ShowTip();
        }

        private void ShowTip()
        {
            // Example with m_changeAt 4: the call right after an end-game reset shows a tip (0 % 4
            // is 0). The next three enables leave it unchanged (1, 2, 3), and the fourth enable
            // shows a new one (4).
            if (m_change % m_changeAt == 0 && tips.Length > 0)
            {
                int tipIndex=0;
                // Range with int bounds excludes the upper bound, so random runs from 0 to
                // tips.Length - 1. A repeat of the last index moves to the next tip, wrapping from
                // the final tip to index 0.
                int random =UnityEngine.Random.Range(0, tips.Length);
                if (random == m_last) tipIndex = (random + 1) % tips.Length;
                else tipIndex = random;

                TipsTextUI.text = "Tips: " + tips[tipIndex];
                m_last = tipIndex;
            }
            m_change++;
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}

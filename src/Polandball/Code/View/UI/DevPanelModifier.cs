/*
 * Copies the value of the Slider on the same GameObject into a Text label every frame. It also
 * records in readyToLoad whether PLAYING mode has been seen since the last enable.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.View.UI
{
    /// <summary>
    /// Unity adds a Slider whenever this component is added, so GetComponent in OnEnable finds one.
    /// </summary>
    [RequireComponent(typeof(Slider))]
    public class DevPanelModifier : MonoBehaviour
    {

        [SerializeField]
        private GameTaxonomy.DEV_PANEL_MODIFIER modifier;

        [SerializeField]
        private Text ValueText;

        Slider m_slider;
        bool readyToLoad = false;

        void OnEnable()
        {
            // Cached again on each enable; Update uses it every frame.
            m_slider = this.GetComponent<Slider>();
        }
        void OnDisable()
        {
            readyToLoad = false;
        }

        public virtual void OnSliderValueChanged()
        {
        }

        void Update()
        {
            // readyToLoad turns true on the first frame in PLAYING mode and goes back to false on
            // disable.
            if (!readyToLoad && ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.PLAYING)
            {
                readyToLoad = true;
            }
            // Uses float's default formatting, so 0.5 shows as "0.5" and 3 shows as "3".
            ValueText.text = m_slider.value.ToString();
        }
    }
}

/*
 * When the toggle is clicked, shows or hides a set of objects to match it and colours its
 * highlight green while on and white while off.
 */
using Polandball.Code.Controller;
using UnityEngine;

namespace Polandball.Code.View.UI
{
    [RequireComponent(typeof(UnityEngine.UI.Toggle))]
    public class ToggleGameObjectActivation : MonoBehaviour
    {
        UnityEngine.UI.Toggle m_toggle;
        [SerializeField] GameObject[] GameObjects;

        void OnEnable()
        {
            m_toggle = GetComponent<UnityEngine.UI.Toggle>();

        }
        public void OnClick()
        {
            foreach (GameObject go in GameObjects)
            {
                go.SetActive(m_toggle.isOn);
            }
            // ColorBlock is a struct, so it must be copied, changed and assigned back before the
            // toggle uses the new colour.
            UnityEngine.UI.ColorBlock cb = m_toggle.colors;
            cb.highlightedColor = m_toggle.isOn ? Color.green : Color.white;
            m_toggle.colors = cb;
        }

        void Update()
        {

        }

    }
}

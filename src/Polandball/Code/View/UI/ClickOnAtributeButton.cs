/*
 * Keeps an upgrade attribute button's label in step with its level and records the selection when
 * the button is clicked. The label is set up once, on the first Update in menu mode, from the
 * loaded attribute value. After that, change events from the upgrade controller update it.
 */
using UnityEngine;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Controller;
using UnityEngine.UI;

namespace Polandball.Code.View.UI
{
    public class ClickOnAtributeButton : MonoBehaviour
    {
        [SerializeField]
        private GameTaxonomy.PLAYER_ATTRIBUTES Attribute;
        [SerializeField]
        private GameObject TextLabel;

        private string AttributeName = string.Empty;


        private Text m_textLabel;
        private int m_counter;
        private bool m_loaded;

        private void Awake()
        {
            // Subscribing in Awake catches changes from the start. Events that arrive before the
            // label is loaded are skipped, and their index is lost.
            ManagerController.Instance.GetUpgradeController().OnChangeAttributeEvent += Instance_OnChangeAttributeEvent;
        }

        private void Start()
        {

        }

        private void Instance_OnChangeAttributeEvent(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index)
        {
            if (attribute == Attribute)
            {
                if (m_textLabel != null)
                {
                    AttributeName = ManagerController.Instance.GetUpgradeController().GetAttributeNameText(Attribute);
                    m_counter = index;

                    // Level 0 shows the name alone. Any other level is appended, so index 3 gives
                    // "Name 3".
                    if (m_counter == 0)
                    {
                        m_textLabel.text = AttributeName;
                    }
                    else
                    {
                        m_textLabel.text = AttributeName + " " + m_counter.ToString();
                    }
                } 
            }
        }

        // Update is called once per frame
        private void Update()
        {
            // This runs only once, on the first frame in menu mode, because m_loaded is then set.
            if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU && !m_loaded)
            {
                m_textLabel = TextLabel.GetComponent<Text>();
                AttributeName = ManagerController.Instance.GetUpgradeController().GetAttributeNameText(Attribute);
                // Sets a provisional label using the current counter. The loaded value below
                // replaces it.
                m_textLabel.text = AttributeName + " " + m_counter.ToString();


                int loadedattribute = ManagerController.Instance.GetUpgradeController().LoadedAttribute(Attribute);
                // -1 means the load failed. The counter and the provisional label are left as they
                // are.
                if (loadedattribute != -1)
                {
                    m_counter = loadedattribute;
                    if (loadedattribute == 0)
                    {
                        m_textLabel.text = AttributeName;
                    }
                    else
                    {
                        m_textLabel.text = AttributeName + " " + m_counter.ToString();
                    }
                }
                else
                {
                    Debug.LogError("Can't load attribute " + Attribute);
                }

                m_loaded = true;
            }
        }

        /// <summary>
        /// Stores the attribute, its level and this button's Image on the manager so other code can
        /// act on the selection.
        /// </summary>
        public void OnClick()
        {
            ManagerController.Instance.Selected_Attribute = Attribute;
            ManagerController.Instance.Selected_Attribute_Index = m_counter;
            ManagerController.Instance.Selected_Attribute_Image = GetComponent<Image>();
        }
    }
}

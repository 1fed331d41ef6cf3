/*
 * Fills a panel of upgrade buttons gradually, one button per Update, once the game is in MENU
 * mode. OnEnable clears the flags, so the first MENU-mode Update after each enable only primes the
 * panel with empty money text, a Select caption and a start time. Each later Update wires the next
 * ClickOnUpgradeButton to this panel's shared texts and images, loads its content and reports
 * progress. Filling stops once every entry of PanelButtons has been handled.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using UnityEngine.UI;
namespace Polandball.Code.View.UI
{
    public class DynamicTab : MonoBehaviour
    {
        [SerializeField] private GameTaxonomy.PLAYER_ITEMS PanelUpgrade;
        [SerializeField] private GameObject[] PanelButtons;

        [SerializeField] private Text[] RocketUpgradeButtonText;

        [SerializeField] private Text PropertiesText;
        [SerializeField] private Text PanelMoneyText;

        [SerializeField] private Text PanelBuySelectButtonText;
        [SerializeField] private Button PanelButton;
        [SerializeField] private Image SelectedImage;

        [SerializeField] private Text DescriptionText;

        [SerializeField] private GameObject particlePress;

        [SerializeField] private Image EndGamePanel_UpgradeButtonImage;
        [SerializeField] private Image EndGamePanel_UpgradeComponentImage;

        private bool m_isStart;
        private bool m_beginRender;
        private int m_count;
        private float m_time;

        private void OnEnable()
        {
            m_isStart = false;
            m_count = 0;
            m_beginRender = false;
        }

        private void OnDisable()
        {

        }

        private void Start()
        {

        }

        private void Update()
        {
            if(ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU && !m_isStart)
            {
                m_count = 0;
                m_isStart = true;
                m_beginRender = true;
                m_time = Time.time;

                PanelMoneyText.text = string.Empty;
                PanelBuySelectButtonText.text = "Select";
            }
            else if (ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU &&
                m_beginRender &&
                m_count < PanelButtons.Length &&
                Time.time - m_time > 0.004f)
            {
                GameObject go = PanelButtons[m_count];
               
                ClickOnUpgradeButton upgradeButton = go.GetComponent<ClickOnUpgradeButton>();
                {
                    upgradeButton.Upgrade = PanelUpgrade;

                    // The post-increment gives this button the old index as ImageIndex and
                    // advances m_count for the next frame.
                    upgradeButton.ImageIndex = m_count++;
                    upgradeButton.ButtonImage = EndGamePanel_UpgradeButtonImage;
                    upgradeButton.RocketImage = EndGamePanel_UpgradeComponentImage;

                    upgradeButton.PropertiesText = PropertiesText;
                    upgradeButton.PanelMoneyText = PanelMoneyText;
                    upgradeButton.DescriptionText = DescriptionText;
                    upgradeButton.PanelButton = PanelButton;

                    upgradeButton.PanelBuySelectButton = PanelBuySelectButtonText;
                    // This is set for every button, so once the first button is wired the caption
                    // reads Buy instead of the Select set while priming.
                    PanelBuySelectButtonText.text = "Buy";

                    upgradeButton.SelectedImage = SelectedImage;
                    upgradeButton.TextLabel = RocketUpgradeButtonText[0];
                    // Each button needs a child named Text; without one, FindChild returns null
                    // and the GetComponent call throws.
                    upgradeButton.ButtonText = upgradeButton.transform.FindChild("Text").GetComponent<Text>();
                    upgradeButton.ButtonText.text = string.Empty;

                    upgradeButton.LoadContent();

                    // m_count was already incremented, so m_count - 1 is this button's index; with
                    // three buttons the calls are (0, 3), (1, 3), (2, 3).
                    ManagerController.Instance.GetUpgradeController().UpdateProgressBard(m_count - 1, PanelButtons.Length);
                }
                m_time = Time.time;
            }
        }
    }
}

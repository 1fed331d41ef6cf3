/*
 * One shop slot showing one model of one item category. Upgrade and ImageIndex choose the model
 * through GetModelType. LoadContent subscribes to the upgrade controller's item-change and
 * availability events, resolves the model and loads its sprite. It then shows either a
 * question-mark placeholder or the model's name, and highlights the slot when that model is
 * equipped. LoadContent uses the button image and placeholder that Start caches, so Start must run
 * first. OnClick stores the slot's item and model in ManagerController and fills the shared detail
 * panel (price or Select, properties, description) that ClickOnBuyButton then acts on. OnDisable
 * removes the event handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model;

namespace Polandball.Code.View.UI
{
    public class ClickOnUpgradeButton : MonoBehaviour
    {
        
        /// <summary>
        /// The category of this slot. It is compared with the item argument of both events.
        /// </summary>
        [SerializeField]
        public GameTaxonomy.PLAYER_ITEMS Upgrade;

        /// <summary>
        /// This model's position within its category, passed to GetModelType.
        /// </summary>
        [SerializeField]
        public int ImageIndex;
        [SerializeField]
        public Text TextLabel;
        /// <summary>
        /// PropertiesText, PanelMoneyText, PanelBuySelectButton, PanelButton, SelectedImage and
        /// DescriptionText are parts of the shared detail panel. Any slot may overwrite them, so
        /// the last slot to write decides what shows.
        /// </summary>
        [SerializeField]
        public Text PropertiesText;
        [SerializeField]
        public Text PanelMoneyText;
        [SerializeField]
        public Text PanelBuySelectButton;
        [SerializeField]
        public Button PanelButton;
        [SerializeField]
        public Image SelectedImage;
        [SerializeField]
        public Image ButtonImage;

        [SerializeField]
        public Image RocketImage;

        [SerializeField]
        public Text ButtonText;

        [SerializeField]
        public GameObject particlePress;

        [SerializeField]
        public Text DescriptionText;

        /// <summary>
        /// Set in LoadContent; before that it holds the enum's default value.
        /// </summary>
        private GameTaxonomy.UPGRADE_MODELS m_upgradeType;

        private Color m_highlightColor = Color.red;
        private Color m_defaultColor;

        /// <summary>
        /// Loaded on the first LoadContent only and then kept, because LoadContent loads it only
        /// while it is null.
        /// </summary>
        private Sprite m_contentSprite; // sprite image of the upgrade model.
        private Sprite m_unavailableSprite;

        /// <summary>
        /// Gates OnClick. LoadContent sets it either way, while the availability event can only set
        /// it to true.
        /// </summary>
        private bool m_buttonAvailable;
        /// <summary>
        /// The image of this GameObject's own Button, kept apart from ButtonImage, which is the
        /// panel's preview image.
        /// </summary>
        private Image m_localButtonImage;


        void Awake()
        {
        }

        /// <summary>
        /// Because disabling removes the handlers, LoadContent must run again after re-enabling for
        /// the slot to react to events.
        /// </summary>
        void OnDisable()
        {
            UnloadContent();
        }

        // Use this for initialization
        void Start()
        {
            // Needs a Button component on this GameObject; without one this line throws.
            m_localButtonImage = GetComponent<Button>().image;
            // Opaque white leaves the sprite's own colours unchanged, since Unity multiplies the
            // image colour into the sprite.
            m_defaultColor.a = 1;
            m_defaultColor.r = 1;
            m_defaultColor.g = 1;
            m_defaultColor.b = 1;

            // Overwrites the red initial value with a muted tint (0.7, 0.5, 0.5) used to mark the
            // equipped model.
            m_highlightColor.a = 1;
            m_highlightColor.r = 0.7f;
            m_highlightColor.g = 0.5f;
            m_highlightColor.b = 0.5f;

            m_localButtonImage.color = m_defaultColor;

            // The path is relative to a Resources folder. If the sprite is missing, an error is
            // logged and the button keeps its current sprite.
            m_unavailableSprite = Resources.Load<Sprite>("Textures/questionMark");
            if (m_unavailableSprite != null)
            {
                m_localButtonImage.sprite = m_unavailableSprite;
            }
            else
            {
                Debug.LogError("QuestionMark sprite is null");
            }

        }

        // Update is called once per frame
        void Update()
        {
        }


        public void UnloadContent()
        {
            // Removing a handler that was never added has no effect, so this is harmless before
            // any LoadContent.
            ManagerController.Instance.GetUpgradeController().OnChangeItemEvent -= Instance_OnChangeUpgradeEvent;
            ManagerController.Instance.GetUpgradeController().OnChangeAvailabilityEvent -= ClickOnUpgradeButton_OnChangeAvailabilityEvent;
        }

        public bool LoadContent()
        {

            // Each call adds the handlers again, so calls must alternate with UnloadContent or a
            // disable; otherwise each event reaches this slot more than once.
            ManagerController.Instance.GetUpgradeController().OnChangeItemEvent += Instance_OnChangeUpgradeEvent;
            ManagerController.Instance.GetUpgradeController().OnChangeAvailabilityEvent += ClickOnUpgradeButton_OnChangeAvailabilityEvent;

            m_upgradeType = ManagerController.Instance.GetModelType(Upgrade, ImageIndex);

            if (m_contentSprite == null)
            {
                LoadSpriteImage();
            }

            // check active
            if (!ManagerController.Instance.GetUpgradeController().CheckAvailability(Upgrade, m_upgradeType))
            {
                m_buttonAvailable = false;
                ButtonText.text = string.Empty;
                m_localButtonImage.sprite = m_unavailableSprite;
                m_localButtonImage.color = m_defaultColor;
            }
            else
            {
                m_buttonAvailable = true;
                m_localButtonImage.sprite = m_contentSprite;
                m_localButtonImage.color = m_defaultColor;
                ButtonText.text = ModelName(m_upgradeType);
                SelectedItem();
            }

            // The result is true on every path.
            return true;
            
        }


        /// <summary>
        /// If this slot's model is the one loaded for its category, the shared panel switches to
        /// Select with no price and a hidden panel button, and the slot is tinted.
        /// </summary>
        private void SelectedItem()
        {

            if (ManagerController.Instance.GetUpgradeController().LoadedItem(Upgrade) == m_upgradeType)
            {
                PanelMoneyText.text = string.Empty;
                PanelBuySelectButton.text = "Select";
                PanelButton.gameObject.SetActive(false);
                m_localButtonImage.color = m_highlightColor;
            }
        }



        private void LoadSpriteImage()
        {
            // A null path skips loading and leaves m_contentSprite null, so the next LoadContent
            // tries again.
            string impagePath = ManagerController.Instance.GetUpgradeController().LoadImagePath(Upgrade, m_upgradeType, false);
            if (impagePath != null)
            {
                m_contentSprite = Resources.Load<Sprite>(impagePath);
                if (m_contentSprite == null)
                {
                    Debug.LogError("Sprite is null for:" + Upgrade + " with path:" + impagePath);
                }
            }
        }



        /// <summary>
        /// Runs for every category change. In this slot's category, only the slot holding the new
        /// model is tinted and writes its sprite and name into the shared panel and preview images;
        /// other subscribed slots of that category go back to white. Equipping ENGINE_V8, for
        /// example, tints the V8 slot and clears the tint on the other engine slots.
        /// </summary>
        void Instance_OnChangeUpgradeEvent(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
        {
            if (item == Upgrade && model == m_upgradeType)
            {
                ButtonText.text = ModelName(model);
                m_localButtonImage.color = m_highlightColor;
                m_localButtonImage.sprite = m_contentSprite;
                ButtonImage.sprite = m_contentSprite;
                RocketImage.sprite = m_contentSprite;
                PanelMoneyText.text = string.Empty;
                PanelBuySelectButton.text = "Select";
                PanelButton.gameObject.SetActive(false);
                
            }
            else if(item == Upgrade)
            {
                m_localButtonImage.color = m_defaultColor;
            }

        }

        /// <summary>
        /// Only turns a slot on: it shows the sprite and name and allows clicks. It never turns a
        /// slot off and does not change its tint.
        /// </summary>
        void ClickOnUpgradeButton_OnChangeAvailabilityEvent(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
        {
            if (item == Upgrade && model == m_upgradeType)
            {
                m_localButtonImage.sprite = m_contentSprite;
                ButtonText.text = ModelName(model);
                m_buttonAvailable = true;
            }
        }

        /// <summary>
        /// When a particle object is set, it is moved to this button's x and y at z -2, activated
        /// and played. It needs a ParticleSystem on that object.
        /// </summary>
        public void OnClick()
        {
            // Set particle
            if (particlePress != null)
            {
                Debug.LogError("Particle on button");
                particlePress.transform.position =new Vector3(transform.position.x,transform.position.y,-2);
                particlePress.SetActive(true);
                //Getting the ParticleSystem Reference
                ParticleSystem ps = particlePress.GetComponent<ParticleSystem>();
                //play particle
                ps.Play();
            }

            // Clicking an unavailable slot only plays the particle; the selection and panel stay
            // as they were.
            if (m_buttonAvailable)
            {
                SelectedImage.sprite = m_contentSprite;

                // These two values are what ClickOnBuyButton.OnClick reads.
                ManagerController.Instance.Selected_Item = Upgrade;
                ManagerController.Instance.Selected_UpgradeModel = m_upgradeType;

                bool isBought = ManagerController.Instance.GetUpgradeController().GetIsBought(m_upgradeType);


                string properties = ManagerController.Instance.GetUpgradeController().LoadPropertiesText(Upgrade, m_upgradeType);

                if (properties != null)
                {
                    // Shows the panel button again, since SelectedItem and the item-change handler
                    // hide it.
                    if (!PanelButton.IsActive())
                    {
                        PanelButton.gameObject.SetActive(true);
                    }
                    // An unbought model shows its price with Buy; a bought one shows Select with
                    // no price.
                    if (!isBought)
                    {
                        // The price is written as the plain int, so 1500 shows as "Price:1500".
                        PanelMoneyText.text = "Price:" + ManagerController.Instance.GetUpgradeController().GetItemPrice(Upgrade, m_upgradeType);
                        PanelBuySelectButton.text = "Buy";
                    }
                    else
                    {
                        PanelMoneyText.text = string.Empty;
                        PanelBuySelectButton.text = "Select";
                    }
                    PropertiesText.text = properties;
                }
                else
                {
                    // With a null properties string, the panel keeps whatever the previous slot
                    // wrote, apart from SelectedImage and the selection.
                    Debug.LogError("Property string is null for: "+Upgrade.ToString()+" "+ m_upgradeType.ToString());
                }



                string txt = ManagerController.Instance.GetUpgradeController().GetDescriptionText(Upgrade, m_upgradeType);
                // A null description is replaced by fallback text, so the previous slot's text
                // never stays.
                if (txt != null)
                {
                    DescriptionText.text = txt;
                }
                else
                {
                    DescriptionText.text = "No description available";
                }
               
            }


        }


        /// <summary>
        /// Maps each listed model to its display label; any value not listed returns an empty
        /// string.
        /// </summary>
        public string ModelName(GameTaxonomy.UPGRADE_MODELS name)
        {
            string text= string.Empty;
            switch(name)
            {
                case GameTaxonomy.UPGRADE_MODELS.NONE:
                    text ="None"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_NAKED:
                    text= "Poland K32"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_COSMONAUT:
                    text = "Rondel"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE1:
                    text = "Pralka"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE2:
                    text = "Wheel C500"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE3:
                    text = "Start S66"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE4:
                    text = "Bombardier Q300"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE5:
                    text = "Avi B-134"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE6:
                    text = "Rogozaski I-K3"; break;
                case GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE9:
                    text = "Interstellar F64"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT:
                    text = "Hotchpotch"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT:
                    text = "Cauldron C-2"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_V8:
                    text = "Kubek M-100"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_FIREENGINE:
                    text = "Exhaust-B3"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_DRAGONENGINE:
                    text = "Aspire AAA"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_BMW:
                    text = "De Havillands"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_ROCKETENGINE:
                    text = "Rolls_Royce RZ4"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_HUBBLETELESCOPE:
                    text = "Yuzamash KS3"; break;
                case GameTaxonomy.UPGRADE_MODELS.ENGINE_UFO9:
                    text = "SpaceZ KS3"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B1:
                    text = "Rozpylac 2"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B2:
                    text = "OKB S5.4"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B3:
                    text = "Lighter Jet"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B4:
                    text = "Air Lady II"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B5:
                    text = "GEM CO2"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B6:
                    text = "Falcon 3"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B7:
                    text = "Atlas 500B-11"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B8:
                    text = "Pratt 41000-58L"; break;
                case GameTaxonomy.UPGRADE_MODELS.BOOSTER_B9:
                    text = "Oribtal TK"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W1:
                    text = "Taylor Sheet T1"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W2:
                    text = "Vortex Yarn V2"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W3:
                    text = "PZL CD"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W4:
                    text = "MIG 33"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W5:
                    text = "TG-Steel"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W6:
                    text = "Lublin R-13"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W7:
                    text = "Hawk P-43"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W8:
                    text = "Space F11"; break;
                case GameTaxonomy.UPGRADE_MODELS.WING_W9:
                    text = "Kosmos VII"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H1:
                    text = "Air Funnel I"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H2:
                    text = "Sky Ladle I"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H3:
                    text = "Rebel PhyX"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H4:
                    text = "Sukhoyz Jam"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H5:
                    text = "Sky Pump I20"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H6:
                    text = "Coanda H-22"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H7:
                    text = "Heinkel He 11"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H8:
                    text = "Messersc-mt Me 13"; break;
                case GameTaxonomy.UPGRADE_MODELS.HEAD_H9:
                    text = "Falcon I"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C1:
                    text = "Tupolev C1"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C2:
                    text = "Bristol Stove"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C3:
                    text = "Coffee MK3r"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C4:
                    text = "Hanriot C22"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C5:
                    text = "Vacuum Z1"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C6:
                    text = "Boiler W1"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C7:
                    text = "Hughes DII"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C8:
                    text = "Blue Dream"; break;
                case GameTaxonomy.UPGRADE_MODELS.CONTAINER_C9:
                    text = "iSpace  M"; break;
            }
            return text;
        }
    }
}

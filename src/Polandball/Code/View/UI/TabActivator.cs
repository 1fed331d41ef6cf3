/*
 * Fills a details tab with the properties text, description and image of the upgrade model
 * equipped for one player item. Each click asks the upgrade controller which model is loaded. If
 * that matches the model cached from the last click, the cached strings and sprite are reused;
 * otherwise all three are reloaded and cached.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using UnityEngine;
using static Polandball.Code.Model.Taxonomy.GameTaxonomy;

namespace Polandball.Code.View.UI
{
    public class TabActivator : MonoBehaviour
    {

        // Use this for initialization
        [SerializeField] private GameTaxonomy.PLAYER_ITEMS item;
        [SerializeField] private UnityEngine.UI.Text PropertiesText;
        [SerializeField] private UnityEngine.UI.Text DescriptionText;
        [SerializeField] private UnityEngine.UI.Image SelectedImage;
        /// <summary>
        /// Model that the cached strings and sprite belong to. Start sets it to NONE, so the first
        /// click reloads unless the loaded model is also NONE.
        /// </summary>
        UPGRADE_MODELS m_model;
        Sprite m_contentSprite;
        string m_propertyString;
        string m_descriptionString;

        void Start()
        {
            m_model = UPGRADE_MODELS.NONE;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnClick()
        {
            
            UPGRADE_MODELS model = ManagerController.Instance.GetUpgradeController().LoadedItem(item);
            if (model == m_model)
            {
                // Cache hit: null cached values leave the properties text and image as they were,
                // while a null description falls back to the fixed message. On a first click with
                // a NONE model the caches are still empty, so only the fallback description
                // appears.
                if (m_propertyString != null)
                    PropertiesText.text = m_propertyString;
                if (m_contentSprite != null)
                    SelectedImage.sprite = m_contentSprite;
                if (m_descriptionString != null)
                    DescriptionText.text = m_descriptionString;
                else DescriptionText.text = "No description available";

            }
            else
            {
                m_model = model;
                m_propertyString = ManagerController.Instance.GetUpgradeController().LoadPropertiesText(item, model);
                if (m_propertyString != null)
                    PropertiesText.text = m_propertyString;

                m_descriptionString = ManagerController.Instance.GetUpgradeController().GetDescriptionText(item, model);
                if (m_descriptionString != null)
                    DescriptionText.text = m_descriptionString;
                else DescriptionText.text = "No description available";

                LoadSpriteImage();
                // If LoadSpriteImage found no path, m_contentSprite still holds the previous
                // model's sprite, and that sprite is shown.
                SelectedImage.sprite = m_contentSprite;
            }
        }

        private void LoadSpriteImage()
        {
            string path = ManagerController.Instance.GetUpgradeController().LoadImagePath(item, m_model, false);
            if (path != null)
            {
                // Resources.Load looks the path up under a Resources folder and returns null when
                // no Sprite is found there; that case is logged.
                m_contentSprite = UnityEngine.Resources.Load<Sprite>(path);
                if (m_contentSprite == null)
                {
                    Debug.LogError("Sprite is null for:" + item + " with path:" + path);
                }
            }
        }


    }
}

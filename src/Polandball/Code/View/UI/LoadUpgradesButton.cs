/*
 * Shows the current sprite for one upgrade item on a button and, when forceRescale is set, moves
 * and resizes its image to fixed values chosen per sprite. OnEnable caches the image's
 * RectTransform, subscribes to the upgrade controller's image-change event and arms m_firstFrame.
 * The first Update in MENU mode places the sprite, and afterwards the event places it again
 * whenever it names this button's item. OnDisable unsubscribes, pairing with OnEnable.
 */
using Polandball.Code.Controller;
using Polandball.Code.Model.Taxonomy;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Polandball.Code.View.UI
{
    public class LoadUpgradesButton : MonoBehaviour
    {
        [SerializeField] private GameTaxonomy.PLAYER_ITEMS Upgrade;
        [SerializeField] private Image ChildImage;
        [SerializeField] private bool forceRescale;

        private RectTransform m_rectTransform;
        /// <summary>
        /// Armed in OnEnable and cleared after the first placement in MENU mode.
        /// </summary>
        private bool m_firstFrame;

        private void OnEnable()
        {
            m_firstFrame = true;

            // Cached before any placement because SpecificHardcodedTransformation writes to it; it
            // must be set before the first PlaceSprite call.
            m_rectTransform = ChildImage.transform.gameObject.GetComponent<RectTransform>();

            ManagerController.Instance.GetUpgradeController().OnChangeItemImage += LoadUpgradesButton_OnChangeItemImage;
        }

        private void OnDisable()
        {
            ManagerController.Instance.GetUpgradeController().OnChangeItemImage -= LoadUpgradesButton_OnChangeItemImage;
        }

        /// <summary>
        /// Called from Update and from the event handler; it asks the upgrade controller for the
        /// item's current path each time, so the image follows the latest upgrade.
        /// </summary>
        private void PlaceSprite()
        {
            // A null path, or a path Resources.Load cannot resolve to a Sprite, is logged and
            // leaves the current image and layout unchanged.
            string spritePath = ManagerController.Instance.GetUpgradeController().LoadImagePath(Upgrade, false);
            if (spritePath != null)
            {
                Sprite s = Resources.Load<Sprite>(spritePath);

                if (s != null)
                {
                    // Layout is chosen from the path string rather than from the sprite, so
                    // renaming a resource changes which branch applies.
                    SpecificHardcodedTransformation(Upgrade, spritePath);
                    ChildImage.sprite = s;
                }
                else
                {
                    Debug.LogError("Sprite is null for:" + Upgrade + " with path:" + spritePath);
                }
            }
            else
            {
                Debug.LogError("SpritePath string is null for: " + Upgrade);
            }
        }

        void Update()
        {
            // Waits for MENU mode, which the scene loader sets only after saved data loads, so the
            // path reflects saved upgrades; it runs once per enable.
            if (m_firstFrame == true && ManagerController.Instance.PlayerMode == GameTaxonomy.PLAYER_MODE.MENU)
            {
                m_firstFrame = false;

                PlaceSprite();
            }
        }


        private void LoadUpgradesButton_OnChangeItemImage(GameTaxonomy.PLAYER_ITEMS item)
        {
            // Each button filters the event by its own item, so only the matching button reloads.
            if (item == Upgrade)
            {
                PlaceSprite();
            }
        }

        /// <summary>
        /// spritePath is the full sprite path, and each token is matched with Contains anywhere in
        /// it.
        /// </summary>
        private void SpecificHardcodedTransformation(GameTaxonomy.PLAYER_ITEMS item, string spritePath)
        {
            // With forceRescale off, the rect keeps its scene layout for every sprite.
            if (forceRescale == true)
            {
                // Within each item the first token found wins, so the order of the checks matters;
                // items not listed here leave the rect untouched.
                switch (item)
                {
                    // Every fuselage branch sets both position and size, so the result depends
                    // only on the current path.
                    case GameTaxonomy.PLAYER_ITEMS.FUSELAGE:
                        if (spritePath.Contains("fp2"))
                        {
                            // fp2 sits higher and wider than the other fuselage sprites, at y 150
                            // with a size of 236.5 by 189.9.
                            m_rectTransform.localPosition = new Vector3(-7, 150, 1);
                            m_rectTransform.sizeDelta = new Vector2(236.5f, 189.9f);
                        }
                        else if (spritePath.Contains("fp3"))
                        {
                            m_rectTransform.localPosition = new Vector3(22.7f, 128.9f, 1);

                            m_rectTransform.sizeDelta = new Vector2(190.3f, 148.9f);
                        }
                        else if (spritePath.Contains("fp6"))
                        {
                            m_rectTransform.localPosition = new Vector3(19f, 128.9f, 1);
                            m_rectTransform.sizeDelta = new Vector2(172.1f, 148.9f);
                        }
                        else if (spritePath.Contains("fp7"))
                        {
                            m_rectTransform.localPosition = new Vector3(21.75f, 128.9f, 1);

                            m_rectTransform.sizeDelta = new Vector2(175.5f, 149f);
                        }
                        else if (spritePath.Contains("fp8"))
                        {
                            m_rectTransform.localPosition = new Vector3(22.5f, 128.9f, 1);
                            m_rectTransform.sizeDelta = new Vector2(203f, 149f);
                        }
                        else
                        {
                            // Any fuselage path without the listed tokens gets the square 148.9 by
                            // 148.9 size.
                            m_rectTransform.localPosition = new Vector3(21f, 128.9f, 1);
                            m_rectTransform.sizeDelta = new Vector2(148.9f, 148.9f);
                        }
                        break;
                    // Only the wp4 and fallback branches set sizeDelta. wp3, wp8 and wp9 change
                    // position only and keep whatever size the rect already had, for example 514
                    // by 227 if a wp4 sprite was placed before.
                    case GameTaxonomy.PLAYER_ITEMS.WINGS:
                        if (spritePath.Contains("wp3"))
                        {
                            m_rectTransform.localPosition = new Vector3(22f, 105, 1);
                        }
                        else if (spritePath.Contains("wp4"))
                        {
                            m_rectTransform.localPosition = new Vector3(19f, 125, 1);
                            m_rectTransform.sizeDelta = new Vector2(514f, 227f);
                        }
                        else if (spritePath.Contains("wp8"))
                        {
                            m_rectTransform.localPosition = new Vector3(19f, 87, 1);
                        }
                        else if (spritePath.Contains("wp9"))
                        {
                            m_rectTransform.localPosition = new Vector3(22f, 79, 1);
                        }
                        else
                        {
                            m_rectTransform.localPosition = new Vector3(22f, 135, 1);
                            m_rectTransform.sizeDelta = new Vector2(437f, 225f);
                        }
                        break;
                    // Only ep7 and the fallback set a size; the other engine branches move the
                    // rect and keep the earlier size, and ep2, ep3 and the fallback share y
                    // -88.35.
                    case GameTaxonomy.PLAYER_ITEMS.ENGINE:
                        if (spritePath.Contains("ep2"))
                        {
                            m_rectTransform.localPosition = new Vector3(18.5f, -88.35f, 1);
                        }
                        else if (spritePath.Contains("ep3"))
                        {
                            m_rectTransform.localPosition = new Vector3(8.7f, -88.35f, 1);
                        }
                        else if (spritePath.Contains("ep4"))
                        {
                            m_rectTransform.localPosition = new Vector3(20f, -100.4f, 1);
                        }
                        else if (spritePath.Contains("ep6"))
                        {
                            m_rectTransform.localPosition = new Vector3(20f, -103, 1);
                        }
                        else if (spritePath.Contains("ep7"))
                        {
                            // ep7 is the only non-fallback engine branch that resizes, to 168.4 by
                            // 144.6.
                            m_rectTransform.localPosition = new Vector3(23.5f, -104.5f, 1);
                            m_rectTransform.sizeDelta = new Vector2(168.4f, 144.6f);
                        }
                        else if (spritePath.Contains("ep8"))
                        {
                            m_rectTransform.localPosition = new Vector3(20f, -102.6f, 1);
                        }
                        else if (spritePath.Contains("ep9"))
                        {
                            m_rectTransform.localPosition = new Vector3(21.6f, -96.8f, 1);
                        }
                        else
                        {
                            m_rectTransform.localPosition = new Vector3(25.4f, -88.35f, 1);
                            m_rectTransform.sizeDelta = new Vector2(145.1f, 127.3f);
                        }
                        break;
                    // All container branches set both position and size, so the layout depends
                    // only on the current path.
                    case GameTaxonomy.PLAYER_ITEMS.CONTAINER:
                        if (spritePath.Contains("fup3"))
                        {
                            m_rectTransform.localPosition = new Vector3(19f, 10, 1);
                            m_rectTransform.sizeDelta = new Vector2(191.4f, 165f);
                        }
                        else if (spritePath.Contains("fup5"))
                        {
                            m_rectTransform.localPosition = new Vector3(21.8f, 10, 1);
                            m_rectTransform.sizeDelta = new Vector2(173f, 183f);
                        }
                        else if (spritePath.Contains("fup7"))
                        {
                            m_rectTransform.localPosition = new Vector3(23.5f, 8.7f, 1);
                            m_rectTransform.sizeDelta = new Vector2(174f, 160.4f);
                        }
                        else if (spritePath.Contains("fup9"))
                        {
                            m_rectTransform.localPosition = new Vector3(19.3f, 10.1f, 1);
                            m_rectTransform.sizeDelta = new Vector2(160f, 164.1f);
                        }
                        else
                        {
                            m_rectTransform.localPosition = new Vector3(20.5201f, 12f, 1);
                            m_rectTransform.sizeDelta = new Vector2(155, 161);
                        }
                        break;
                    // All booster branches set both values; only the fallback uses z = 3 instead
                    // of 1.
                    case GameTaxonomy.PLAYER_ITEMS.BOOSTER:
                        if (spritePath.Contains("bp7"))
                        {
                            m_rectTransform.localPosition = new Vector3(19f, -6.25f, 1);
                            m_rectTransform.sizeDelta = new Vector2(303, 197.5f);
                        }
                        else if (spritePath.Contains("bp8"))
                        {
                            // bp8 is the largest booster rect, 589 by 389, and the only one placed
                            // above zero in y.
                            m_rectTransform.localPosition = new Vector3(21, 63, 1);
                            m_rectTransform.sizeDelta = new Vector2(589, 389);
                        }
                        else if (spritePath.Contains("bp9"))
                        {
                            m_rectTransform.localPosition = new Vector3(23, -29, 1);
                            m_rectTransform.sizeDelta = new Vector2(414f, 201f);
                        }
                        else
                        {
                            m_rectTransform.localPosition = new Vector3(20.1f, -20f, 3);
                            m_rectTransform.sizeDelta = new Vector2(256.8f, 137);
                        }
                        break;
                }
            }
        }
    }
}

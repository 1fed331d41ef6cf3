/*
 * Drives the startup load and the full reset of persisted player data. Each UpdateXOnStart call
 * replays the stored values of one component into the in-memory model, and the Load methods read
 * single stored values. Reset wipes items, availability, bought flags, attributes and status in
 * that order and stops at the first component that fails.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.Components;
using Polandball.Code.Model.XML;
using Random = System.Random;

namespace Polandball.Code.Controller
{
    public class XMLController
    {

        private IModel m_Model;

		public XMLController(IModel model) {
			this.m_Model = model;
		}

		public bool UpdateAttributesOnStart() {
			return m_Model.AttributesModel().AttributesComponent.UpdateOnStart();
		}

		public int LoadAttribute(GameTaxonomy.PLAYER_ATTRIBUTES node) {
			return m_Model.AttributesModel().AttributesComponent.LoadNodeXML(node);
		}

		public int LoadItems(GameTaxonomy.PLAYER_ITEMS node) {
			return m_Model.ItemsModel().ItemsComponent.LoadNodeXML(node);
		}

		public bool UpdateUpgradesOnStart() {
			return m_Model.ItemsModel().ItemsComponent.UpdateOnStart();
		}

		public bool UpdateStatusOnStart() {
			return m_Model.StatusComponent.UpdateOnStart();
		}

		public bool UpdateSettingsOnStart() {
			return m_Model.SettingsComponent.UpdateOnStart();
		}

		public void UpdatePlayerProperties() {
            m_Model.ItemsModel().UpdateModelOnStart();
		}


		/// <summary>
		/// UpdatePlayerProperties runs even when the item reset failed. A failure there returns
		/// before availability, bought flags, attributes or status are reset. Reaching the last
		/// line means all three resets returned true.
		/// </summary>
		public bool Reset() {

			bool itemsReset = this.m_Model.ItemsModel().Reset();
			UpdatePlayerProperties();

			if (!itemsReset) {
				Debug.LogError("Reset upgrades failed");
				return false;
			}

            this.m_Model.ResetItemsAvailability();
            this.m_Model.ResetItemsBought();

			bool attributesReset = this.m_Model.AttributesModel().Reset();

			if (!attributesReset) {
				Debug.LogError("Reset attributes failed");
				return false;
			}

			bool statusReset = this.m_Model.StatusComponent.Reset();

			if (!statusReset) {
				Debug.LogError("Reset status failed");
				return false;
			}

			return itemsReset && attributesReset && statusReset;
                
        }
    }
}

/*
 * Sits between callers and the game model for player upgrades: it forwards reads and writes to the
 * model's attributes, items, status, availability and bought stores, and republishes changes
 * through its own events. The constructor subscribes to the OnChangeEvent of both the attributes
 * and items components, so every component update that raises that event comes back through the
 * private handlers. Those handlers cache the latest attribute index or item model before raising
 * OnChangeAttributeEvent or OnChangeItemEvent. UpdateAttributes and UpdateItems then raise
 * OnChangePlayerTextEvent with the seven totals from GetPlayerProperties once the component change
 * has been applied.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.Components;

namespace Polandball.Code.Controller {
	public class UpdateController {

		/// <summary>
		/// Latest upgrade model per item, filled only from item component change events, so
		/// LoadedItem returns NONE for an item that has not reported a change since this controller
		/// was built.
		/// </summary>
		private Dictionary<GameTaxonomy.PLAYER_ITEMS,GameTaxonomy.UPGRADE_MODELS> m_itemState;
		/// <summary>
		/// Latest level index per attribute, filled only from attribute component change events;
		/// LoadedAttribute reads it.
		/// </summary>
		private Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES,int> m_attributeState;
		private IModel m_Model;

		public delegate void ChangeAttribute(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index);
		public event ChangeAttribute OnChangeAttributeEvent;

		public delegate void ChangeItemImage(GameTaxonomy.PLAYER_ITEMS item);
		public event ChangeItemImage OnChangeItemImage;

		public delegate void ChangeItem(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model);
		public event ChangeItem OnChangeItemEvent;

        /// <summary>
        /// Raised by MakeAvailability with the model that has just been made available, reusing the
        /// ChangeItem signature.
        /// </summary>
        public event ChangeItem OnChangeAvailabilityEvent;
        
        /// <summary>
        /// Receives the array built by GetPlayerProperties, so listeners depend on its element
        /// order.
        /// </summary>
        public delegate void ChangePlayerStatusText(float[] properties);
		public event ChangePlayerStatusText OnChangePlayerTextEvent;

		public delegate void NotEnoughMoneyDelegate();
		public event NotEnoughMoneyDelegate OnNotEnoughMoney;

		public delegate void Loaded(int current, int total);
		public event Loaded OnLoadedEvent;

		public UpdateController(IModel model) {
			m_Model = model;
			m_itemState = new Dictionary<GameTaxonomy.PLAYER_ITEMS, GameTaxonomy.UPGRADE_MODELS>();
			m_attributeState = new Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, int>();
			// These subscriptions are what fill m_itemState and m_attributeState, so both
			// components must already exist on the model when the controller is built.
			m_Model.AttributesModel().AttributesComponent.OnChangeEvent += Instance_OnChangeAttributeEvent;
			m_Model.ItemsModel().ItemsComponent.OnChangeEvent += Instance_OnChangeItemEvent;


		}
		
		/// <summary>
		/// Translates the raw index reported by the items component into an upgrade model through
		/// GetModelType and caches it. If the lookup throws, the error is logged and any earlier
		/// entry for the item stays in place. When no entry exists at all, OnChangeItemEvent is
		/// skipped with an error, while OnChangeItemImage is raised in every case.
		/// </summary>
		private void Instance_OnChangeItemEvent(GameTaxonomy.PLAYER_ITEMS item, int index) {
			if(m_itemState!=null) {

				try {
					m_itemState[item] = m_Model.ItemsModel().GetModelType(item, index);
				}
				catch(Exception e) {
					Debug.LogError("index out of range: "+item+" :"+index+" "+e.Message);
				}
				

			}
			else
				Debug.LogError("Upgrade dictionary not loaded");
			
			if(OnChangeItemEvent!=null) {
				if(m_itemState!=null && m_itemState.ContainsKey(item))
					OnChangeItemEvent(item,m_itemState[item]);
				else
					Debug.LogError("Upgrade dictionary not loaded");
			}

			if(OnChangeItemImage!=null) {
				OnChangeItemImage(item);
			}
		}

		/// <summary>
		/// Caches the index before forwarding, so a listener calling LoadedAttribute inside
		/// OnChangeAttributeEvent already sees the new value.
		/// </summary>
		private void Instance_OnChangeAttributeEvent(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {
			if(m_attributeState!=null) {
				m_attributeState[attribute] = index;
			}
			else
				Debug.LogError("Attribute dictionary not loaded");

			if(OnChangeAttributeEvent!=null) {
				OnChangeAttributeEvent(attribute, index);
			}
		}

		/// <summary>
		/// Returns false when the index is not below the attribute's level count; for example, with
		/// 5 seeded levels, index 4 is accepted and 5 is refused. On success, the component call
		/// has already raised the attribute change events and saved the index before the player
		/// text event fires.
		/// </summary>
		public bool UpdateAttributes(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {
			if(m_Model!=null) {
				if (index < this.GetMaxForAttribute(attribute)) {
                    if (m_Model.AttributesModel().AttributesComponent.Update(attribute,index)) {
						
						LogAttributesAnalytics(attribute, index);

						if (OnChangePlayerTextEvent != null)
							OnChangePlayerTextEvent(this.GetPlayerProperties());
						return true;

					} else {
						return false;
					}
				} else
					return false;

			}
			else {
				Debug.LogError("Model is null");
				return false;
			}
				
			
		}

		/// <summary>
		/// Both indices are looked up before ItemsComponent.Update writes the new index, so
		/// previous_index refers to the model equipped when the call began. RemoveItem for that
		/// index runs before AddItem for the new one, then ResetItemValues, and only afterwards is
		/// the player text event raised with the updated totals.
		/// </summary>
		public bool UpdateItems(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS selected_model)
		{
            int index = m_Model.ItemsModel().GetIndexFromModel(item, selected_model);
            int previous_index = m_Model.ItemsModel().GetIndexFromModel(item, m_Model.ItemsModel().GetCurrentItem(item).UpgradeType);

            if (m_Model != null)
            {

                if (m_Model.ItemsModel().ItemsComponent.Update(item, index))
                {
					
					LogItemsAnalytics(item, selected_model);

					m_Model.ItemsModel().RemoveItem(item, previous_index);
                    m_Model.ItemsModel().AddItem(item, index);
                    m_Model.ItemsModel().ResetItemValues();
                    if (OnChangePlayerTextEvent != null)
                        OnChangePlayerTextEvent(this.GetPlayerProperties());

                    return true;
                }
				else
	                return false;
            }
            else
            {
                Debug.LogError("Model is null");
                return false;
            }

        }

		/// <summary>
		/// The value is cast to int, so fractions are truncated toward zero: 2.9 is stored as 2 and
		/// -2.9 as -2. The result of the component's Update is not checked, so true only means the
		/// model was present.
		/// </summary>
		public bool UpdateStatus(GameTaxonomy.PLAYER_STATUS status, float value) {
			if(m_Model!=null) {
				m_Model.StatusComponent.Update(status, (int)value);
				return true;
			}
			else {
				Debug.LogError("Model is null");
				return false;
			}

		}

		public GameTaxonomy.UPGRADE_MODELS LoadedItem(GameTaxonomy.PLAYER_ITEMS item) {

			if(m_itemState.ContainsKey(item)) {
				return m_itemState[item];
			}
			else {
				return GameTaxonomy.UPGRADE_MODELS.NONE;
			}
		}

		/// <summary>
		/// -1 signals an attribute with no cached index, after logging.
		/// </summary>
		public int LoadedAttribute(GameTaxonomy.PLAYER_ATTRIBUTES attribute) {
			if(m_attributeState.ContainsKey(attribute)) {
				return m_attributeState[attribute];
			}
			else {
				Debug.LogError("Dictionary does not contain key:"+attribute);
				return -1;
			}
		}

		public string LoadImagePath(GameTaxonomy.PLAYER_ITEMS item, bool highRes)
		{
				return m_Model.ItemsModel().GetImagePath(item, highRes);
		}

		public string LoadPrefabPath(GameTaxonomy.PLAYER_ITEMS item)
		{
				return m_Model.ItemsModel().GetPrefabPath(item);
		}

		public string LoadImagePath(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS type, bool highRes) {
			return m_Model.ItemsModel().GetImagePath(item, type, highRes);
		}

		public string LoadPropertiesText(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS type )
		{
			return this.m_Model.ItemsModel().GetPropertiesText(item, type);
		}

		public string GetDescriptionText(GameTaxonomy.PLAYER_ITEMS item) {
			return this.m_Model.ItemsModel().GetDescriptionText(item);
		}

        public string GetDescriptionText(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
        {
            return this.m_Model.ItemsModel().GetDescriptionText(item, model);
        }

        public int GetItemPrice(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS type) {
			return this.m_Model.ItemsModel().GetItemPrice(item, type);
		}

        public bool CheckAvailability(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
        {
            // Availability is keyed by model; only a stored value of exactly 1 counts as
            // available.
            if (this.m_Model.ItemsAvailabilityModel.Get()[model] == 1)
                return true;
            else
                return false;
        }


        public void MakeAvailability(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
        {
            // Unlocks the model whose enum value is one above the given one: passing a model with
            // value 3 saves 1 for the model with value 4 and raises OnChangeAvailabilityEvent with
            // that model.
            GameTaxonomy.UPGRADE_MODELS nextModel = (GameTaxonomy.UPGRADE_MODELS)((int)model + 1);
            this.m_Model.ItemsAvailabilityModel.Save(nextModel, 1);

            if(OnChangeAvailabilityEvent!=null) {
                OnChangeAvailabilityEvent(item, nextModel);
            }
        }

        /// <summary>
        /// Element order is fixed as armor, weight, thrust, fuel, drag, handling, money; listeners
        /// of OnChangePlayerTextEvent index into it by position.
        /// </summary>
        public float[] GetPlayerProperties() {
			return new float[]{
				this.m_Model.TotalArmor, 
				this.m_Model.TotalWeight, 
				this.m_Model.TotalEngineThrustACCEL,
				this.m_Model.TotalFuel,
				this.m_Model.TotalAerodinamicityDrag,
				this.m_Model.TotalHandling,
				this.m_Model.TotalMoney
			};
		}

		/// <summary>
		/// The count of seeded levels, so valid indices run from 0 to this value minus one.
		/// </summary>
		public int GetMaxForAttribute(GameTaxonomy.PLAYER_ATTRIBUTES attribute) {
			return this.m_Model.AttributesModel().GetMaxNumberForAttribute(attribute);
		}

		public int GetAttributePrice(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {
			return this.m_Model.AttributesModel().GetAttributePrice(attribute, index);
		}

        public float GetAttributeValue(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index)
        {
            return this.m_Model.AttributesModel().GetAttributeValue(attribute, index);
        }

        public bool GetIsBought(GameTaxonomy.UPGRADE_MODELS model) {
			// The store holds 0 or 1; any other value is logged and treated as not bought.
			int bought = this.m_Model.ItemsBoughtModel.Load(model);
			if(bought == 1) {
				return true;
			}
			else if(bought == 0){
				return false;
			}
			else {
				Debug.LogError("Index must be between 0 and 1");
				return false;
			}
		}

		public bool SetIsBought(GameTaxonomy.UPGRADE_MODELS model, int bought) {
			// Only 0 and 1 are written; anything else is refused with false without touching the
			// store.
			if(bought == 0 || bought == 1) {
				return this.m_Model.ItemsBoughtModel.Save(model, bought);
			}
			else {
				Debug.LogError("Index must be between 0 and 1");
				return false;
			}
		}

		public string GetAttributeNameText(GameTaxonomy.PLAYER_ATTRIBUTES attribute) {
			switch(attribute) {
				case GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE:
					return "Money";
				case GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE:
					return "Thrust";
				case GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE:
					return "Armor";
				case GameTaxonomy.PLAYER_ATTRIBUTES.WEIGHT_ATTRIBUTE:
					return "Weight";
				case GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE:
					return "Fuel";
				case GameTaxonomy.PLAYER_ATTRIBUTES.DRAG_ATTRIBUTE:
					return "Drag";
				case GameTaxonomy.PLAYER_ATTRIBUTES.HANDLING_ATTRIBUTE:
					return "Handling";
				// NONE and any value not listed above both yield "Error".
				default:
				case GameTaxonomy.PLAYER_ATTRIBUTES.NONE:
					return "Error";
			}
		}

		public void ChangePlayer_PropertiesText() {
			if(this.OnChangePlayerTextEvent!=null) {
				this.OnChangePlayerTextEvent(this.GetPlayerProperties());
			}
		}

		internal void NotEnoughMoney()
		{
			if(this.OnNotEnoughMoney!=null) {
				OnNotEnoughMoney();
			}
		}

		public int GetTurnNumber() {
			return this.m_Model.StatusComponent.LoadNodeXML(GameTaxonomy.PLAYER_STATUS.TURN);
		}

		public int GetMaxRateNumber() {
			return this.m_Model.StatusComponent.LoadNodeXML(GameTaxonomy.PLAYER_STATUS.TURN_RATE);
		}

		public int GetKMNumber() {
			return this.m_Model.StatusComponent.LoadNodeXML(GameTaxonomy.PLAYER_STATUS.KM);
		}

		public void UpdateProgressBard(int current, int total)
		{
			if (this.OnLoadedEvent != null)
				OnLoadedEvent(current, total);
		}

		private void LogAttributesAnalytics(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {

			string[] attribute_to_event = new string[]{
				"money_upg",
				"thrust_upg",
				"armor_upg",
				"weight_upg",
				"fuel_upg",
				"drag_upg",
				"handling_upg"
			};

		}

		private void LogItemsAnalytics(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS selected_model) {
		
			//each item has 9 upgrades
			int items_count = 9;
			int item_index = ((int)selected_model % items_count) + 1;

			string[] item_event = new string[]{
				"fuselage_upg",
				"engine_upg",
				"boosters_upg",
				"wings_upg",
				"helmet_upg",
				"fuelcontainer_upg"
			};

		}

    }
}

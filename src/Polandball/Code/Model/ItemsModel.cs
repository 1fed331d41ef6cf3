/*
 * Sums the stats of the player's chosen upgrades and answers shop queries about them.
 * g_PlayerUpgradesMap from the seeds model lists each item's upgrades by index, and
 * m_PlayerItemsIndices holds the selected index per item; that dictionary is also handed to the
 * items component. UpdateModelOnStart, AddItem and RemoveItem add or subtract upgrade properties
 * into the m_Initial totals, and only ResetItemValues copies those totals into the public Item
 * properties. Reset returns everything to the starting totals with no selections.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Components;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.XML;

namespace Polandball.Code.Model
{
	public class ItemsModel : IItemsModel
	{
		/// <summary>
		/// Running totals built from the selected upgrades; the constructor starts armor at 10 and
		/// fuel at 100, while weight keeps the float default of 0.
		/// </summary>
		private float m_InitialArmor, m_InitialFuel, m_InitialWeight;

		/// <summary>
		/// Thrust and drag start at the default 0 and handling at 0; all six totals change only in
		/// the constructor, the add, remove and start methods, and Reset.
		/// </summary>
		private float m_InitialEngineThrust, m_InitialAerodinamicityDrag, m_InitialHandling;

		private ISeedsModel m_seeds;
		/// <summary>
		/// Selected upgrade index per item, empty at construction; AddItem is the only writer in
		/// this class. Looking up an item with no entry throws KeyNotFoundException, which the
		/// IndexOutOfRangeException catches below do not handle.
		/// </summary>
		private Dictionary<GameTaxonomy.PLAYER_ITEMS, int> m_PlayerItemsIndices;
		private IComponent<GameTaxonomy.PLAYER_ITEMS, Upgrade> m_ItemsComponent;

		public ItemsModel(ISeedsModel seeds)
		{
			m_seeds = seeds;
			m_PlayerItemsIndices = new Dictionary<GameTaxonomy.PLAYER_ITEMS, int>();//No object have been bought, no index selected
			// Reset repeats the SetIndexDictionary call when it replaces the dictionary.
			m_ItemsComponent = new ItemsComponent(new PlayerPrefsItems());
			m_ItemsComponent.SetIndexDictionary(m_PlayerItemsIndices);
			m_ItemsComponent.SetMapDictionary(m_seeds.g_PlayerUpgradesMap);

			m_InitialArmor = 10;
			m_InitialFuel = 100;
			m_InitialHandling = 0;
		}

		public float ItemArmor { get; private set; }
		public float ItemFuel { get; set; }
		public float ItemWeight { get; private set; }
		public float EngineWeight { get; private set; }
		public float BoostersThrust { get; private set; }
		public float ItemEngineThrust { get; set; }
		public float ItemAerodinamicityDrag { get; private set; }
		public float ItemHandling { get; private set; }

		/// <summary>
		/// Applies every selected upgrade on top of the current totals and then publishes them. It
		/// adds rather than sets, so it expects the totals at their starting values; calling it
		/// twice adds each property twice. Each key in the upgrade map needs an entry in
		/// m_PlayerItemsIndices first.
		/// </summary>
		public void UpdateModelOnStart()
		{
			foreach (KeyValuePair<GameTaxonomy.PLAYER_ITEMS, Upgrade[]> item in m_seeds.g_PlayerUpgradesMap)
			{
				Upgrade selectedUpgrade = null;
				try
				{
					// An index past the array end is logged and rethrown as a plain Exception
					// wrapping the original.
					selectedUpgrade = m_seeds.g_PlayerUpgradesMap[item.Key][(m_PlayerItemsIndices[item.Key])];
				}
				catch (IndexOutOfRangeException e)
				{
					Debug.LogError("Out of range for:" + item.Key + " " + e.Message);
					throw new Exception("Out of range", e);
				}
				if (selectedUpgrade != null)
				{
					foreach (UpgradeProperty property in selectedUpgrade.Properties)
					{
						switch (property.Property)
						{
							case GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY:
								m_InitialArmor += property.Value;
								break;
							case GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY:
								// Booster thrust replaces BoostersThrust, while thrust from any
								// other item adds into the engine total.
								if (item.Key == GameTaxonomy.PLAYER_ITEMS.BOOSTER)
								{
									BoostersThrust = property.Value;
								}
								else
								{
									m_InitialEngineThrust += property.Value;
								}

								break;
							case GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY:
								m_InitialFuel += property.Value;
								break;
							case GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY:
								m_InitialWeight += property.Value;
								// Engine weight counts in the total and is also kept on its own in
								// EngineWeight.
								if (item.Key == GameTaxonomy.PLAYER_ITEMS.ENGINE)
								{
									EngineWeight = property.Value;
								}
								break;
							case GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY:
								m_InitialAerodinamicityDrag += property.Value;
								break;
							case GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY:
								m_InitialHandling += property.Value;
								break;
							// NONE and unknown properties are logged and skipped.
							case GameTaxonomy.UPGRADES_PROPERTIES.NONE:
							default:
								Debug.LogError("Incorrect property in PlayerModel");
								break;
						}
					}
				}
				else
				{
					Debug.LogError("Selected Item is null" + item.Key);
				}
			}
			ResetItemValues();
		}

		/// <summary>
		/// Subtracts one upgrade's properties from the totals, the reverse of AddItem. It leaves
		/// the selected index and the public Item values unchanged until ResetItemValues runs.
		/// Example: armor at 15 after adding an upgrade with armor 5 goes back to 10.
		/// </summary>
		public void RemoveItem(GameTaxonomy.PLAYER_ITEMS item, int item_index)
		{

			Upgrade selectedUpgrade = null;
			try
			{
				selectedUpgrade = m_seeds.g_PlayerUpgradesMap[item][item_index];
			}
			catch (IndexOutOfRangeException e)
			{
				Debug.LogError("Out of range for: " + item + " item index:" + item_index + " " + e.Message);
				throw new Exception("Out of range", e);
			}

			if (selectedUpgrade != null)
			{
				foreach (UpgradeProperty property in selectedUpgrade.Properties)
				{
					switch (property.Property)
					{
						case GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY:
							m_InitialArmor -= property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY:
							if (item == GameTaxonomy.PLAYER_ITEMS.BOOSTER)
							{
								// Here booster thrust is subtracted, whereas AddItem sets it
								// outright: adding a booster with thrust 4 gives 4, and removing
								// it gives 0.
								BoostersThrust -= property.Value;
							}
							else
							{
								m_InitialEngineThrust -= property.Value;
							}

							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY:
							m_InitialFuel -= property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY:
							m_InitialWeight -= property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY:
							m_InitialAerodinamicityDrag -= property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY:
							m_InitialHandling -= property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.NONE:
						default:
							Debug.LogError("Incorrect property in PlayerModel");
							break;
					}
				}
			}
			else
			{

				Debug.LogError("Selected Item is null" + item);
			}
		}

		/// <summary>
		/// Records item_index as the selection and adds that upgrade's properties into the totals.
		/// The previous selection's values are not taken off, so switching needs RemoveItem on the
		/// old index first. Public Item values change only at the next ResetItemValues.
		/// </summary>
		public void AddItem(GameTaxonomy.PLAYER_ITEMS item, int item_index)
		{
			Upgrade selectedUpgrade = null;
			try
			{
				selectedUpgrade = m_seeds.g_PlayerUpgradesMap[item][item_index];
				// Set after the array lookup, so an index that is out of range leaves the old
				// selection in place.
				m_PlayerItemsIndices[item] = item_index;
			}
			catch (IndexOutOfRangeException e)
			{
				Debug.LogError("Out of range for:" + item + " " + e.Message);
				throw new Exception("Out of range", e);

			}
			if (selectedUpgrade != null)
			{
				foreach (UpgradeProperty property in selectedUpgrade.Properties)
				{
					switch (property.Property)
					{
						case GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY:
							m_InitialArmor += property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY:
							if (item == GameTaxonomy.PLAYER_ITEMS.BOOSTER)
							{
								BoostersThrust = property.Value;
							}
							else
							{
								m_InitialEngineThrust += property.Value;
							}
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY:
							m_InitialFuel += property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY:
							m_InitialWeight += property.Value;
							if (item == GameTaxonomy.PLAYER_ITEMS.ENGINE)
							{
								EngineWeight = property.Value;
							}

							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY:
							m_InitialAerodinamicityDrag += property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY:
							m_InitialHandling += property.Value;
							break;
						case GameTaxonomy.UPGRADES_PROPERTIES.NONE:
						default:
							Debug.LogError("Incorrect property in PlayerModel");
							break;
					}
				}
			}
			else
			{
				Debug.LogError("Selected Item is null" + item);
			}
		}

		/// <summary>
		/// Returns the selected upgrade, or null with a log when the stored index is outside the
		/// array; an item with no stored index still throws.
		/// </summary>
		public Upgrade GetCurrentItem(GameTaxonomy.PLAYER_ITEMS item)
		{
			Upgrade selectedItem = null;
			try
			{
				selectedItem = m_seeds.g_PlayerUpgradesMap[item][m_PlayerItemsIndices[item]];
			}
			catch (IndexOutOfRangeException e)
			{
				Debug.LogError("index parameter is out of range:" + item + e.Message);
			}
			return selectedItem;
		}

		/// <summary>
		/// Builds one line per property of the model's upgrade, compared with the currently
		/// selected upgrade. A differing value is followed by the rounded difference in Unity
		/// rich-text color: a rise in weight or drag is red and a fall green, while for other
		/// properties a rise is green. Example: current thrust 10 and model 12.5 give "Thrust: 12.5
		/// (+2.5)" in green; current weight 3 and model 5 give "Weight: 5 (+2)" in red.
		/// </summary>
		public string GetPropertiesText(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
		{
			Upgrade selectedUpgrade = null;
			Upgrade selectedItem = GetCurrentItem(item);
			int item_index = GetIndexFromModel(item, model);

			if (item_index == -1)
			{
				Debug.LogError("Model does not exist for current upgrade");
				return null;
			}
			try
			{
				selectedUpgrade = m_seeds.g_PlayerUpgradesMap[item][item_index];

			}
			catch (IndexOutOfRangeException e)
			{
				Debug.LogError("index parameter is out of range:" + item + " at index: " + item_index + " " + e.Message);
			}
			if (selectedUpgrade != null)
			{
				string message = string.Empty;
				foreach (UpgradeProperty property in selectedUpgrade.Properties)
				{
					bool found = false;
					foreach (UpgradeProperty prop in selectedItem.Properties)
					{
						if (prop.Property == property.Property)
						{
							// Rounded to two decimals, so differences under 0.005 become 0 and
							// print as no change.
							float difference = (float)Math.Round(property.Value - prop.Value, 2);
							if (Math.Abs(difference) < 1e-08f) { message += GetPropertyText(property.Property) + ": " + property.Value + "\n"; }
							else
							{
								if (prop.Property == GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY
									|| prop.Property == GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY)
								{
									if (difference > 0)
									{
										message += GetPropertyText(property.Property) + ": " + property.Value + "<color=#ff0000ff> (+" + difference + ")</color>\n";//Red
									}
									else
									{
										message += GetPropertyText(property.Property) + ": " + property.Value + "<color=#00f500ff> (" + difference + ")</color>\n";//Green

									}
								}
								else
								{
									if (difference > 0)
									{
										message += GetPropertyText(property.Property) + ": " + property.Value + "<color=#00f500ff> (+" + difference + ")</color>\n";//Green
									}
									else
									{
										message += GetPropertyText(property.Property) + ": " + property.Value + "<color=#ff0000ff> (" + difference + ")</color>\n";//Red

									}
								}

							}

							found = true;
							break;
						}
					}

					// A property the current upgrade lacks is listed without a difference;
					// properties that only the current upgrade has are not listed.
					if (!found) message += GetPropertyText(property.Property) + ": " + property.Value + "\n";
				}
				return message;
			}

			Debug.LogError("selectedUpgrade null in GetPath for" + item);
			return null;
		}

		/// <summary>
		/// Linear search for the first upgrade of item whose UpgradeType equals model; returns -1
		/// and logs when there is none, so callers check for -1 before indexing.
		/// </summary>
		public int GetIndexFromModel(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
		{
			int item_index = -1;
			for (int i = 0; i < m_seeds.g_PlayerUpgradesMap[item].Length; i++)
			{
				if (m_seeds.g_PlayerUpgradesMap[item][i].UpgradeType == model)
				{
					item_index = i;
					break;
				}
			}

			if (item_index == -1)
			{
				Debug.LogError("Model does not exist for current upgrade");
			}
			return item_index;
		}

		/// <summary>
		/// No range check: an index outside the item's array throws.
		/// </summary>
		public GameTaxonomy.UPGRADE_MODELS GetModelType(GameTaxonomy.PLAYER_ITEMS item, int index)
		{
			return m_seeds.g_PlayerUpgradesMap[item][index].UpgradeType;
		}

		/// <summary>
		/// Sprite path of the currently selected upgrade, high or low resolution depending on
		/// highRes.
		/// </summary>
		public string GetImagePath(GameTaxonomy.PLAYER_ITEMS item, bool highRes)
		{
			Upgrade selectedItem = m_seeds.g_PlayerUpgradesMap[item][(m_PlayerItemsIndices[item])];

			if (selectedItem != null)
			{
				if (highRes) return selectedItem.SpritePath_HighRes;
				return selectedItem.SpritePath_LowRes;
			}

			Debug.LogError("selectedItem null in GetPath for" + item);
			return null;
		}

		/// <summary>
		/// Same lookup for the upgrade matching model; any exception here is logged and turns into
		/// null.
		/// </summary>
		public string GetImagePath(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model, bool highRes)
		{
			int item_index = GetIndexFromModel(item, model);
			if (item_index == -1)
			{
				Debug.LogError("Model does not exist for current upgrade");
				return null;
			}
			try
			{
				Upgrade selectedUpgrade = m_seeds.g_PlayerUpgradesMap[item][item_index];
				if (selectedUpgrade != null)
				{
					if (highRes) return selectedUpgrade.SpritePath_HighRes;
					return selectedUpgrade.SpritePath_LowRes;
				}

				Debug.LogError("selectedUpgrade null in GetPath for" + item);
				return null;
			}
			catch (Exception e)
			{
				Debug.LogError("Path null;" + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Always gives the high-res prefab path of the selected upgrade.
		/// </summary>
		public string GetPrefabPath(GameTaxonomy.PLAYER_ITEMS item)
		{
			Upgrade selectedItem = m_seeds.g_PlayerUpgradesMap[item][m_PlayerItemsIndices[item]];
			if (selectedItem != null)
			{
				return selectedItem.PrefabPath_HighRes;
			}
			else
			{
				Debug.LogError("selectedItem null in GetPath for" + item);
				return null;
			}

		}

		/// <summary>
		/// Returns -1 when the model is not found, so callers must treat -1 as absent rather than
		/// as a price.
		/// </summary>
		public int GetItemPrice(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
		{
			int item_index = GetIndexFromModel(item, model);
			if (item_index == -1)
			{
				Debug.LogError("Model does not exist for current upgrade");
				return -1;
			}
			return m_seeds.g_PlayerUpgradesMap[item][item_index].Price;
		}

		/// <summary>
		/// Copies the running totals into the public Item properties; BoostersThrust and
		/// EngineWeight are set directly elsewhere and are not touched here. ItemFuel and
		/// ItemEngineThrust have public setters, and this call overwrites any value set through
		/// them.
		/// </summary>
		public void ResetItemValues()
		{
			ItemArmor = m_InitialArmor;
			ItemFuel = m_InitialFuel;
			ItemWeight = m_InitialWeight;
			ItemEngineThrust = m_InitialEngineThrust;
			ItemAerodinamicityDrag = m_InitialAerodinamicityDrag;
			ItemHandling = m_InitialHandling;
			Debug.Log(" Total Armor:" + ItemArmor + " Total Fuel:" + ItemFuel + " Total Weight:" + ItemWeight
			   + " Total Thrust:" + ItemEngineThrust + " Total Drag:" + ItemAerodinamicityDrag + " Total Handling" + ItemHandling);
		}

		/// <summary>
		/// Starts armour at 10, fuel at 100 and the other totals at 0, as when built, clears all
		/// selections, and returns the component's own reset result.
		/// </summary>
		public bool Reset()
		{
			m_InitialArmor = 10;
			m_InitialFuel = 100;
			m_InitialWeight = 0;
			m_InitialEngineThrust = 0;
			m_InitialAerodinamicityDrag = 0;
			m_InitialHandling = 0;
			ResetItemValues();
			// A new dictionary replaces the old one, so it is passed to the component again to
			// drop the old selections.
			m_PlayerItemsIndices = new Dictionary<GameTaxonomy.PLAYER_ITEMS, int>();//No object have been bought, no index selected
			m_ItemsComponent.SetIndexDictionary(m_PlayerItemsIndices);
			return m_ItemsComponent.Reset();
		}

		/// <summary>
		/// Returns the component built in the constructor; the private setter has an empty body and
		/// discards any value.
		/// </summary>
		public IComponent<GameTaxonomy.PLAYER_ITEMS, Upgrade> ItemsComponent { get { return m_ItemsComponent; } private set { } }

		/// <summary>
		/// Display label for a property; NONE and unknown values give "Error".
		/// </summary>
		private string GetPropertyText(GameTaxonomy.UPGRADES_PROPERTIES property)
		{
			switch (property)
			{
				case GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY:
					return "Thrust";
				case GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY:
					return "Armor";
				case GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY:
					return "Weight";
				case GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY:
					return "Fuel";
				case GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY:
					return "Drag";
				case GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY:
					return "Handling";
				case GameTaxonomy.UPGRADES_PROPERTIES.NONE:
				default:
					return "Error";
			}
		}

		/// <summary>
		/// Description of the currently selected upgrade, or null with a log if that entry is null.
		/// </summary>
		public string GetDescriptionText(GameTaxonomy.PLAYER_ITEMS item)
		{
			Upgrade selectedItem = m_seeds.g_PlayerUpgradesMap[item][m_PlayerItemsIndices[item]];

			if (selectedItem != null)
			{
				return selectedItem.Description;
			}
			else
			{
				Debug.LogError("selectedItem null in DescriptionText for" + item);
				return null;
			}
		}

		/// <summary>
		/// Description of the upgrade matching the model, or null when the model is missing or its
		/// entry is null.
		/// </summary>
		public string GetDescriptionText(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
		{
			int item_index = GetIndexFromModel(item, model);
			if (item_index == -1)
			{
				Debug.LogError("Model does not exist for current upgrade");
				return null;
			}
			Upgrade selectedUpgrade = m_seeds.g_PlayerUpgradesMap[item][item_index];
			if (selectedUpgrade != null)
			{
				return selectedUpgrade.Description;
			}

			Debug.LogError("selectedUpgrade null in GetPath for" + item);
			return null;
		}
	}
}

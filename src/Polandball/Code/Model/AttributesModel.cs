/*
 * Holds the player's attribute levels and the effect value of each current level. It creates an
 * AttributesComponent backed by PlayerPrefsAttributes and hands it an index dictionary, shared by
 * reference, along with the seeded level table. It listens to the component's per-attribute event
 * so the seven percentage properties follow every level change. Price and value lookups read the
 * seeded table directly by attribute and level index.
 */
using System.Collections.Generic;
using UnityEngine;
using Polandball.Code.Model.Components;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.XML;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model {
	public class AttributesModel : IAttributesModel {

		/// <summary>
		/// Each starts at 100 and is then replaced by the Value of the attribute's current level
		/// whenever the component applies one.
		/// </summary>
		public float MoneyAttributesPercentage { get; private set; }
		public float FuelAttributesPercentage { get; private set; }
		public float ArmorAttributesPercentage { get; private set; }
		public float ThrustAttributesPercetage { get; private set; }
		public float WeightAttributesPercetage { get; private set; }
		public float DragAttributesPercentage { get; private set; }
		public float HandlingAttributesPercentage { get; private set; }

		private IComponent<GameTaxonomy.PLAYER_ATTRIBUTES, Attribute> m_AttributesComponent;
		/// <summary>
		/// Current level index per attribute, all starting at 0; the component writes its updates
		/// into this same instance.
		/// </summary>
		private Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES,int> m_PlayerAttributesIndices;
		private ISeedsModel m_seeds;

		public AttributesModel(ISeedsModel seeds) {

			m_PlayerAttributesIndices = new Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, int>();
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.DRAG_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.WEIGHT_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices [GameTaxonomy.PLAYER_ATTRIBUTES.HANDLING_ATTRIBUTE] = 0;
			
			m_AttributesComponent = new AttributesComponent(new PlayerPrefsAttributes());
			m_seeds = seeds;

			m_AttributesComponent.SetIndexDictionary(m_PlayerAttributesIndices);
			m_AttributesComponent.SetMapDictionary(m_seeds.g_PlayerAttributesMap);

			MoneyAttributesPercentage = 100f;
			FuelAttributesPercentage = 100f;
			ArmorAttributesPercentage = 100f;
			ThrustAttributesPercetage = 100f;
			WeightAttributesPercetage = 100f;
			DragAttributesPercentage = 100f;
			HandlingAttributesPercentage = 100f;

			// The field was just set to a new AttributesComponent, so the check passes and
			// ChangePlayerAttribute is attached.
			if(m_AttributesComponent.GetType()==typeof(AttributesComponent)) {
				((AttributesComponent)m_AttributesComponent).OnChangePlayerAttributeEvent+=ChangePlayerAttribute;
			}

		}

		/// <summary>
		/// Attributes outside the seven listed are logged and leave every percentage unchanged.
		/// </summary>
		private void ChangePlayerAttribute(GameTaxonomy.PLAYER_ATTRIBUTES attribute, float value) {
			switch(attribute) {
				case GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE:
					MoneyAttributesPercentage = value;
					break;
				case GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE:
					FuelAttributesPercentage = value;
					break;
				case GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE:
					ArmorAttributesPercentage = value;
					break;
				case GameTaxonomy.PLAYER_ATTRIBUTES.WEIGHT_ATTRIBUTE:
					WeightAttributesPercetage = value;
					break;
				case GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE:
					ThrustAttributesPercetage = value;
					break;
				case GameTaxonomy.PLAYER_ATTRIBUTES.DRAG_ATTRIBUTE:
					DragAttributesPercentage = value;
					break;
				case GameTaxonomy.PLAYER_ATTRIBUTES.HANDLING_ATTRIBUTE:
					HandlingAttributesPercentage = value;
					break;
				default:
					Debug.LogError("Attribute does not exist");
					break;
			}
		}

		public int GetMaxNumberForAttribute(GameTaxonomy.PLAYER_ATTRIBUTES attribute) {
			return m_seeds.g_PlayerAttributesMap[attribute].Length;
		}

		public IComponent<GameTaxonomy.PLAYER_ATTRIBUTES,Attribute> AttributesComponent {
			get {
				return m_AttributesComponent;
			}
			private set {
				
			}
		}

		/// <summary>
		/// Indices at or beyond the level count give -1; with 5 levels, index 5 already returns -1.
		/// </summary>
		public int GetAttributePrice(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {
			if(index < m_seeds.g_PlayerAttributesMap[attribute].Length) {
				return m_seeds.g_PlayerAttributesMap[attribute][index].Price;
			}
			else {
				return -1;
			}
		}

		/// <summary>
		/// There are three outcomes: an index inside the table gives that level's Value, an index
		/// equal to the level count gives -2, and anything larger gives -1. With 5 levels, index 4
		/// returns the fifth Value, 5 returns -2 and 6 returns -1.
		/// </summary>
		public float GetAttributeValue(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {
			if (index < m_seeds.g_PlayerAttributesMap [attribute].Length) {
				return m_seeds.g_PlayerAttributesMap[attribute][index].Value;
			} else if(index == m_seeds.g_PlayerAttributesMap[attribute].Length) {
				return -2;
			}
			else {
				return -1;
			}
		}

		/// <summary>
		/// Percentages go back to 100 before the component reset, because that reset replays
		/// whatever the store still returns and may set some of them again through
		/// ChangePlayerAttribute.
		/// </summary>
		public bool Reset() {

			this.MoneyAttributesPercentage = 100f;
			this.FuelAttributesPercentage = 100f;
			this.ArmorAttributesPercentage = 100f;
			this.ThrustAttributesPercetage = 100f;
			this.WeightAttributesPercetage = 100f;
			this.DragAttributesPercentage = 100f;
			this.HandlingAttributesPercentage = 100f;

			m_PlayerAttributesIndices = new Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, int>();
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.DRAG_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.WEIGHT_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE] = 0;
			m_PlayerAttributesIndices[GameTaxonomy.PLAYER_ATTRIBUTES.HANDLING_ATTRIBUTE] = 0;

			// A new dictionary was created above, so it has to be handed to the component again;
			// otherwise the component would keep writing into the old instance.
			this.m_AttributesComponent.SetIndexDictionary(m_PlayerAttributesIndices);

			return this.m_AttributesComponent.Reset();

		}

	}
}

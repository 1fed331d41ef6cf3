/*
 * Attribute-specific component that applies a level index in memory, announces the level's Value
 * through its own event, and persists the index.
 */
using UnityEngine;
using Polandball.Model.XML;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model.Components {
	public sealed class AttributesComponent : Component<GameTaxonomy.PLAYER_ATTRIBUTES, Attribute>{

		private ChangeDelegate<GameTaxonomy.PLAYER_ATTRIBUTES> m_change;
		public delegate void ChangePlayerAttributeDelegate(GameTaxonomy.PLAYER_ATTRIBUTES attribute, float value);

		public event ChangePlayerAttributeDelegate OnChangePlayerAttributeEvent;

		public AttributesComponent(ISaveActions<GameTaxonomy.PLAYER_ATTRIBUTES, XMLPrimitive[]> xml) : base(xml)
		{
		}

		/// <summary>
		/// Applies the change in memory before saving and reports true whatever UpdateModel
		/// returns; UpdateController.UpdateAttributes checks the range before calling.
		/// </summary>
		public override bool Update(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {
			UpdateModel(attribute, index);
			this.SaveXML(attribute, index);
			return true;
		}


		/// <summary>
		/// The attribute-value event fires before the generic OnChangeEvent, so AttributesModel's
		/// percentage is already current when UpdateController's handler runs. Out-of-range indices
		/// change nothing and return false.
		/// </summary>
		public override bool UpdateModel (GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index) {

			if (index < this.GetMapDictionary () [attribute].Length) {

				this.GetIndexDictionary () [attribute] = index;
				Attribute level = this.GetMapDictionary () [attribute] [index];

				if (this.OnChangePlayerAttributeEvent != null) {
					this.OnChangePlayerAttributeEvent (attribute, level.Value);
				}

				OnEventChange(attribute, index);
				return true;

			}

			Debug.LogError("Returned False"+attribute+" "+index+" out of range");
			return false;
		}

	}

}

/*
 * Item component that persists an item's index first, then records it in memory and notifies
 * subscribers.
 */
using UnityEngine;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.Interfaces;
using Polandball.Model.XML;

namespace Polandball.Code.Model.Components {
	public sealed class ItemsComponent : Component<GameTaxonomy.PLAYER_ITEMS,Upgrade> {

		public ItemsComponent(ISaveActions<GameTaxonomy.PLAYER_ITEMS,XMLPrimitive[]> xml):base(xml)	{ 
		}

		public override bool Update(GameTaxonomy.PLAYER_ITEMS item, int index) {
			
			SaveXML(item, index);

			return UpdateModel(item, index);
		}

		/// <summary>
		/// No range check is made here, so every index is accepted and true is returned.
		/// </summary>
		public override bool UpdateModel(GameTaxonomy.PLAYER_ITEMS item, int index) 
		{

				GetIndexDictionary()[item]=index;

				this.OnEventChange(item, index);

				return true;
		}

	}
}

/*
 * Player status values follow a save-then-notify order: SaveXML runs before UpdateModel, and
 * UpdateModel only calls OnEventChange, returning true in every case.
 */
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;

namespace Polandball.Code.Model.Components
{
	public sealed class StatusComponent : Component<GameTaxonomy.PLAYER_STATUS, BasicAsset>
	{
		public StatusComponent(ISaveActions<GameTaxonomy.PLAYER_STATUS, XMLPrimitive[]> xml) : base(xml)
		{
		}
		public override bool Update(GameTaxonomy.PLAYER_STATUS status, int value)
		{
			SaveXML(status, value);
			return UpdateModel(status, value);
		}
		public override bool UpdateModel(GameTaxonomy.PLAYER_STATUS component, int index)
		{
			OnEventChange(component, index);
			return true;
		}
	}
}

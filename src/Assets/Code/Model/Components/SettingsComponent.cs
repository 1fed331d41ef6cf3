/*
 * Handles player settings: Update passes the setting and its int value to SaveXML first, then to
 * UpdateModel, which just calls OnEventChange and returns true, so Update always returns true.
 */
using Assets.Code.Model.Components;
using Polandball.Code.Model.Components;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;

namespace Assets.Code.Model.Components
{
	public class SettingsComponent : Component<GameTaxonomy.PLAYER_SETTINGS, BasicAsset>
	{
		public SettingsComponent(ISaveActions<GameTaxonomy.PLAYER_SETTINGS, XMLPrimitive[]> xml) : base(xml)
		{
		}
		public override bool Update(GameTaxonomy.PLAYER_SETTINGS setting, int value)
		{
			SaveXML(setting, value);
			return UpdateModel(setting, value);
		}

		public override bool UpdateModel(GameTaxonomy.PLAYER_SETTINGS component, int index)
		{
			OnEventChange(component, index);
			return true;
		}
	}
}

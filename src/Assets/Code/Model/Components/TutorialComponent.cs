/*
 * Same flow for tutorials: Update saves the tutorial's value with SaveXML, then UpdateModel
 * forwards it to OnEventChange. UpdateModel has no failure path and always returns true.
 */
using Polandball.Code.Model.Components;
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using Polandball.Model.XML;
namespace Assets.Code.Model.Components
{
	class TutorialComponent : Component<GameTaxonomy.TUTORIALS, BasicAsset>
	{
		public TutorialComponent(ISaveActions<GameTaxonomy.TUTORIALS, XMLPrimitive[]> xml) : base(xml)
		{
		}

		public override bool Update(GameTaxonomy.TUTORIALS tutorial, int value)
		{
			SaveXML(tutorial, value);
			return UpdateModel(tutorial, value);
		}

		public override bool UpdateModel(GameTaxonomy.TUTORIALS component, int index)
		{
			OnEventChange(component, index);
			return true;
		}
	}
}

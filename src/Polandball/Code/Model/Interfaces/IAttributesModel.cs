/*
 * Declares the attribute side of the player: seven read-only percentages, the persisted component
 * that keeps one chosen Attribute index per attribute, and per-index price and value lookups
 * alongside a maximum per attribute. Reset reports its outcome as a bool, as the members of the
 * same name in IComponent and IItemsModel do.
 */
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model.Interfaces
{
	/// <summary>
	/// The attribute levels bought in the shop, as percentages over the parts' values.
	/// </summary>
	public interface IAttributesModel
	{
		float MoneyAttributesPercentage { get; }
		float FuelAttributesPercentage { get; }
		float ArmorAttributesPercentage { get; }
		float ThrustAttributesPercetage { get; }
		float WeightAttributesPercetage { get; }
		float DragAttributesPercentage { get; }
		float HandlingAttributesPercentage { get; }

		IComponent<GameTaxonomy.PLAYER_ATTRIBUTES, Attribute> AttributesComponent { get; }

		int GetMaxNumberForAttribute(GameTaxonomy.PLAYER_ATTRIBUTES attribute);
		int GetAttributePrice(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index);
		float GetAttributeValue(GameTaxonomy.PLAYER_ATTRIBUTES attribute, int index);
		bool Reset();
	}
}

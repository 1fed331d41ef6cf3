/*
 * Holds the start values: per-key option arrays for attributes and parts, per-model ints for
 * availability and bought state, and checkpoint percentages, with one Initialize method for each
 * of these five groups.
 */
using System.Collections.Generic;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model.Interfaces
{
	/// <summary>
	/// The configurable start values: attribute levels, parts, availability, bought models and checkpoints.
	/// </summary>
	public interface ISeedsModel
	{
		Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, Attribute[]> g_PlayerAttributesMap { get; }
		Dictionary<GameTaxonomy.PLAYER_ITEMS, Upgrade[]> g_PlayerUpgradesMap { get; }
		Dictionary<GameTaxonomy.UPGRADE_MODELS, int> g_InitialModelsAvailability { get; }
		Dictionary<GameTaxonomy.UPGRADE_MODELS, int> g_InitialModelsBought { get; }
		/// <summary>
		/// CheckPointsPercetages is the only member with a setter; the maps can't be replaced
		/// through this interface, but their contents can still be changed through the returned
		/// Dictionary.
		/// </summary>
		int[] CheckPointsPercetages { get; set; }

		void InitializeCheckPoints();
		void InitializeAttributes();
		void InitializeUpgrades();
		void InitializeModelBought();
		void InitializeAvailability();
	}
}

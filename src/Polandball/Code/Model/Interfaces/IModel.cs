/*
 * Gathers the player's data behind one interface. The items and attributes models are reached
 * through methods. Status and settings are persisted components over BasicAsset. Two ISaveActions
 * stores are keyed by model type, and read-only totals sit beside two reset methods named for
 * those stores.
 */
using System.Collections.Generic;
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model.Interfaces
{
	/// <summary>
	/// The player: fitted parts, attributes, status, settings and the totals they give.
	/// </summary>
	public interface IModel
	{
		IItemsModel ItemsModel();
		IAttributesModel AttributesModel();

		IComponent<GameTaxonomy.PLAYER_STATUS, BasicAsset> StatusComponent { get; }
		IComponent<GameTaxonomy.PLAYER_SETTINGS, BasicAsset> SettingsComponent { get; }
		/// <summary>
		/// Both stores share one type, so LoadAll and Get give each of them a dictionary from model
		/// type to int.
		/// </summary>
		ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> ItemsAvailabilityModel { get; }
		ISaveActions<GameTaxonomy.UPGRADE_MODELS, Dictionary<GameTaxonomy.UPGRADE_MODELS, int>> ItemsBoughtModel { get; }

		int TotalMoney { get; }
		float TotalArmor { get; }
		float TotalFuel { get; }
		float TotalWeight { get; }
		float TotalEngineThrustACCEL { get; }
		float TotalAerodinamicityDrag { get; }
		float TotalHandling { get; }

		bool ResetItemsAvailability();
		bool ResetItemsBought();
	}
}

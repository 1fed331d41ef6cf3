/*
 * Declares the fitted-parts side of the player: eight float stat totals, the persisted component
 * keeping one Upgrade index per slot, methods to add, remove and reset fitted items, and per-slot
 * lookups of texts, image and prefab paths and prices. The lookups take either a slot alone or a
 * slot together with a model type.
 */
using Polandball.Code.Model.Taxonomy;

namespace Polandball.Code.Model.Interfaces
{
	/// <summary>
	/// The parts fitted in each slot and the totals of their stats.
	/// </summary>
	public interface IItemsModel
	{
		float ItemArmor { get; }
		/// <summary>
		/// ItemFuel and ItemEngineThrust are the only totals here with a setter, so code holding an
		/// IItemsModel can overwrite them directly.
		/// </summary>
		float ItemFuel { get; set; }
		float ItemWeight { get; }
		float EngineWeight { get; }
		float BoostersThrust { get; }
		float ItemEngineThrust { get; set; }
		float ItemAerodinamicityDrag { get; }
		float ItemHandling { get; }

		IComponent<GameTaxonomy.PLAYER_ITEMS, Upgrade> ItemsComponent { get; }

		void UpdateModelOnStart();
		void RemoveItem(GameTaxonomy.PLAYER_ITEMS item, int item_index);
		void AddItem(GameTaxonomy.PLAYER_ITEMS item, int item_index);
		void ResetItemValues();
		bool Reset();

		Upgrade GetCurrentItem(GameTaxonomy.PLAYER_ITEMS item);
		/// <summary>
		/// GetIndexFromModel and GetModelType convert in opposite directions between an index
		/// within a slot and its UPGRADE_MODELS value.
		/// </summary>
		int GetIndexFromModel(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model);
		GameTaxonomy.UPGRADE_MODELS GetModelType(GameTaxonomy.PLAYER_ITEMS item, int index);
		string GetPropertiesText(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model);
		string GetImagePath(GameTaxonomy.PLAYER_ITEMS item, bool highRes);
		string GetImagePath(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model, bool highRes);
		string GetPrefabPath(GameTaxonomy.PLAYER_ITEMS item);
		int GetItemPrice(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model);
		string GetDescriptionText(GameTaxonomy.PLAYER_ITEMS item);
		string GetDescriptionText(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model);
	}
}

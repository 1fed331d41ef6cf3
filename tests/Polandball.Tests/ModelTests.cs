/*
 * Joins PlayerModel with UpdateController, XMLController and SettingsController, all sharing one
 * model, and checks buying, attributes, settings, resets and refused values against the saved
 * data. Start builds fresh objects and loads the save in a fixed order: settings, then the input
 * and graphics caches, then status, attributes and upgrades, and finally the player totals.
 * Calling Start again in a test reloads the same data folder, which is how each test checks what
 * was stored. Buy repeats the shop's purchase steps without any UI.
 */
using Assets.Code.Controller;
using Polandball.Code.Controller;
using Polandball.Code.Model;
using Polandball.Code.Model.Taxonomy;
using Polandball.Code.Model.XML;
using UnityEngine;
using Xunit;

namespace Polandball.Tests
{
	/// <summary>
	/// The model and its controllers joined as the game joins them, loaded as LoadObjects loads them.
	/// </summary>
	public class ModelTests : Saves
	{
		/// <summary>
		/// This is the one model that all three controllers share; each Start replaces the model
		/// and all three controllers.
		/// </summary>
		PlayerModel m_model;
		UpdateController m_update;
		XMLController m_xml;
		SettingsController m_settings;

		void Start()
		{
			m_model = new PlayerModel();
			m_update = new UpdateController(m_model);
			m_xml = new XMLController(m_model);
			m_settings = new SettingsController(m_model);
			// The settings load comes first, because the input and graphics caches are read from
			// it.
			Assert.True(m_xml.UpdateSettingsOnStart());
			m_settings.LoadInputCached();
			m_settings.LoadGraphicsDetailsCache();
			Assert.True(m_xml.UpdateStatusOnStart());
			Assert.True(m_xml.UpdateAttributesOnStart());
			Assert.True(m_xml.UpdateUpgradesOnStart());
			// This runs after every load, and it fills the totals that GetPlayerProperties returns
			// and that the tests check.
			m_xml.UpdatePlayerProperties();
		}

		// what ClickOnBuyButton does for a model not bought yet
		bool Buy(GameTaxonomy.PLAYER_ITEMS item, GameTaxonomy.UPGRADE_MODELS model)
		{
			// A price equal to the money is allowed, because only a higher price is refused. A
			// refusal returns before anything is changed.
			int price = m_update.GetItemPrice(item, model);
			if (price > m_model.TotalMoney)
				return false;
			// The steps are: mark the model bought, pay for it, fit it, then unlock the next
			// model. For example, buying ENGINE_TRABANT for 600 leaves 400 and unlocks ENGINE_V8.
			m_update.SetIsBought(model, 1);
			m_update.UpdateStatus(GameTaxonomy.PLAYER_STATUS.MONEY, m_model.TotalMoney - price);
			Assert.True(m_update.UpdateItems(item, model));
			m_update.MakeAvailability(item, model);
			return true;
		}

		[Fact]
		public void FirstRunGivesStartMoneyAndFirstParts_NextStartGetsBackWhatWasBoughtAndSet()
		{
			Start();
			Assert.Equal(1000, m_model.TotalMoney);
			Assert.Equal(GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT, m_update.LoadedItem(GameTaxonomy.PLAYER_ITEMS.ENGINE));
			Assert.Equal(GameTaxonomy.UPGRADE_MODELS.WING_W1, m_update.LoadedItem(GameTaxonomy.PLAYER_ITEMS.WINGS));
			// Index 2 of the totals is thrust, which is 3350 with the default engine.
			Assert.Equal(3350f, m_update.GetPlayerProperties()[2]);

			Assert.True(Buy(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT));
			Assert.True(m_update.UpdateAttributes(GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE, 1));
			// SFX starts on, so the first toggle turns it off.
			Assert.Equal("SFX: Off", m_settings.ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.SFX));

			// The fresh objects must recover the money, the fitted engine, the bought flag, the
			// fuel level and SFX from the save.
			Start();
			Assert.Equal(400, m_model.TotalMoney);
			Assert.Equal(GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT, m_update.LoadedItem(GameTaxonomy.PLAYER_ITEMS.ENGINE));
			Assert.True(m_update.GetIsBought(GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT));
			Assert.Equal(1, m_update.LoadedAttribute(GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE));
			Assert.Equal(3400f, m_model.TotalEngineThrustACCEL);
			Assert.False(m_settings.GetSettings(GameTaxonomy.PLAYER_SETTINGS.SFX));
		}

		[Fact]
		public void BuyingAPartPaysItsPriceChangesTheTotalsAndUnlocksTheNextModel()
		{
			Start();
			Assert.False(m_update.CheckAvailability(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_V8));
			// Index 1 of the totals is weight; the test reads it before the purchase so it can
			// check the change afterwards.
			float weight = m_update.GetPlayerProperties()[1];

			Assert.True(Buy(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT));

			float[] totals = m_update.GetPlayerProperties();
			// After the purchase, thrust is 3400, weight is 1 higher, and index 6 holds the money
			// left, 400.
			Assert.Equal(3400f, totals[2]);
			Assert.Equal(weight + 1, totals[1]);
			Assert.Equal(400f, totals[6]);
			Assert.True(m_update.CheckAvailability(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_V8));
			// 400 left does not pay for the V8 (800)
			Assert.False(Buy(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_V8));
			Assert.False(m_update.GetIsBought(GameTaxonomy.UPGRADE_MODELS.ENGINE_V8));
		}

		[Fact]
		public void AnAttributeLevelRaisesThePercentageAndTotals_AnIndexAtTheLevelCountIsRefused()
		{
			Start();
			Assert.True(m_update.UpdateAttributes(GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE, 1));
			// Level 1 sets the thrust percentage to 102, so the total becomes 3350 × 102 / 100 =
			// 3417, compared to 3 decimal places.
			Assert.Equal(102f, m_model.AttributesModel().ThrustAttributesPercetage);
			Assert.Equal(3350f * 102 / 100, m_update.GetPlayerProperties()[2], 3);

			int levels = m_update.GetMaxForAttribute(GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE);
			// The levels run from 0 to 4, so an index equal to the level count, 5, is refused and
			// level 1 stays.
			Assert.Equal(5, levels);
			Assert.False(m_update.UpdateAttributes(GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE, levels));
			Assert.Equal(1, m_update.LoadedAttribute(GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE));
		}

		[Fact]
		public void SettingsToggleAndSave_DetailCyclesThreeLevels_InputCyclesByPlatform()
		{
			Start();
			// Music and radar start on, and each call flips the setting and returns the button
			// text.
			Assert.Equal("Music: Off", m_settings.ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.MUSIC));
			Assert.Equal("Music: On", m_settings.ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.MUSIC));
			Assert.Equal("RADAR: Off", m_settings.ChangeSettings(GameTaxonomy.PLAYER_SETTINGS.RADAR));

			// the first run starts at High
			Assert.Equal("Graphics Details: Low", m_settings.ChangeGraphicsDetail());
			Assert.Equal("Graphics Details: Medium", m_settings.ChangeGraphicsDetail());
			Assert.Equal("Graphics Details: High", m_settings.ChangeGraphicsDetail());

			// The input options cycle according to Application.platform. On WindowsPlayer two
			// options alternate.
			Application.platform = RuntimePlatform.WindowsPlayer;
			Assert.Equal("Input: Mouse and Keyboard", m_settings.ChangeInput());
			Assert.Equal("Input: Keyboard Only", m_settings.ChangeInput());

			// On Android three options cycle. The finally block puts the platform back even if an
			// assert fails, because this class does not use Play's Dispose, which would also reset
			// it.
			Application.platform = RuntimePlatform.Android;
			try
			{
				Assert.Equal("Input: Touchscreen", m_settings.ChangeInput());
				Assert.Equal("Input: Accelerometer", m_settings.ChangeInput());
				Assert.Equal("Input: Arrows", m_settings.ChangeInput());
			}
			finally
			{
				Application.platform = RuntimePlatform.WindowsPlayer;
			}

			// The radar state and the graphics detail must come back from the save.
			Start();
			Assert.False(m_settings.GetSettings(GameTaxonomy.PLAYER_SETTINGS.RADAR));
			Assert.Equal("Graphics Details: High", m_settings.GetSettings_String_Button(GameTaxonomy.PLAYER_SETTINGS.GRAPHICS_DETAILS));
		}

		[Fact]
		public void NewGameResetBringsBackTheFirstRunValues()
		{
			Start();
			float[] first = m_update.GetPlayerProperties();
			Assert.True(Buy(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT));
			Assert.True(m_update.UpdateAttributes(GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE, 2));

			// Reset must restore the first-run totals, the default engine, the unbought flags, the
			// locked V8 and armor level 0.
			Assert.True(m_xml.Reset());

			Assert.Equal(first, m_update.GetPlayerProperties());
			Assert.Equal(GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT, m_update.LoadedItem(GameTaxonomy.PLAYER_ITEMS.ENGINE));
			Assert.False(m_update.GetIsBought(GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT));
			Assert.False(m_update.CheckAvailability(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_V8));
			Assert.Equal(0, m_update.LoadedAttribute(GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE));

			// wiping the bought and unlocked models keeps the first ones, without a reload
			m_model.ItemsBoughtModel.DeleteAll();
			m_model.ItemsAvailabilityModel.DeleteAll();
			// After DeleteAll, the default engine still counts as bought and ENGINE_TRABANT stays
			// unlocked.
			Assert.True(m_update.GetIsBought(GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT));
			Assert.True(m_update.CheckAvailability(GameTaxonomy.PLAYER_ITEMS.ENGINE, GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT));
			// a part fitted before the wiped upgrades file is read again is saved
			XMLItems items = new XMLItems();
			// A fresh XMLItems saves and loads the engine slot even right after everything was
			// deleted.
			items.DeleteAll();
			Assert.True(items.Save(GameTaxonomy.PLAYER_ITEMS.ENGINE, 2));
			Assert.Equal(2, items.Load(GameTaxonomy.PLAYER_ITEMS.ENGINE));
		}

		[Fact]
		public void RefusedValuesLeaveTheSaveAlone()
		{
			Start();
			// bought flags are 0 or 1 only
			Assert.False(m_update.SetIsBought(GameTaxonomy.UPGRADE_MODELS.ENGINE_V8, 2));
			Assert.False(m_update.GetIsBought(GameTaxonomy.UPGRADE_MODELS.ENGINE_V8));
			// past the last level there is no price, and the level after the last reads -2
			int levels = m_update.GetMaxForAttribute(GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE);
			// With a level index equal to the level count, the price is -1 and the value is -2;
			// one index further, the value is -1.
			Assert.Equal(-1, m_update.GetAttributePrice(GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE, levels));
			Assert.Equal(-2f, m_update.GetAttributeValue(GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE, levels));
			Assert.Equal(-1f, m_update.GetAttributeValue(GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE, levels + 1));
			// status values are stored as whole numbers
			Assert.True(m_update.UpdateStatus(GameTaxonomy.PLAYER_STATUS.BESTDISTANCE, 12.9f));
			Assert.Equal(12f, m_model.BestDistance);
		}
	}
}

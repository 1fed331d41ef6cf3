/*
 * Builds the fixed starting data for the game model from literals: level tables per player
 * attribute, a catalogue of part upgrades per rocket slot, checkpoint percentages, and which part
 * models start as bought and as available. The constructor builds nothing, so each public
 * Initialize method fills its own property, and that property stays null until the method runs.
 * InitializeUpgrades calls six private Set methods, each filling one upgrade array field, and then
 * stores those arrays in the slot map, so the Set calls must come first. The six upgrades built
 * with the true flag are exactly the six models InitializeModelBought marks.
 * InitializeAvailability marks those six plus the second entry of each slot's table.
 */
using Polandball.Code.Model.Interfaces;
using Polandball.Code.Model.Taxonomy;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the seeded tables as private array fields exposed through public dictionaries, plus an int
/// array. Every table starts null until its Initialize method runs. Calling an Initialize method a
/// second time builds new objects and replaces the earlier dictionary or array; it does not merge
/// into it.
/// </summary>
public class SeedsModel : ISeedsModel
{
    /// <summary>
    /// Level table for money with six entries. Only InitializeAttributes writes it, and it then
    /// shares the same array reference with g_PlayerAttributesMap under MONEY_ATTRIBUTE.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_MoneyPercentage;
    /// <summary>
    /// Fuel level table with six entries, registered under FUEL_ATTRIBUTE. The map and this field
    /// point at one array, not two copies.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_FuelPercentage;
    /// <summary>
    /// Thrust level table with five entries, registered under THRUST_ATTRIBUTE by
    /// InitializeAttributes.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_ThrustPercentage;
    /// <summary>
    /// Weight level table with five entries. Unlike the money, fuel, thrust, armor and handling
    /// tables, its third constructor value falls along the array, from 100 to 88.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_WeightPercentage;
    /// <summary>
    /// Armor level table, the longest at eight entries, registered under ARMOR_ATTRIBUTE.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_ArmorPercentage;
    /// <summary>
    /// Drag level table with five entries. Its third values also fall, from 100 to 97, and include
    /// the fractional 99.5.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_DragPercentage;
    /// <summary>
    /// Handling level table with five entries whose third values climb first by 10 and then by 5,
    /// from 100 to 125.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Attribute[] m_HandlingPercentage;
    /// <summary>
    /// Engine slot catalogue of nine upgrades, filled by SetEngine and stored under
    /// PLAYER_ITEMS.ENGINE. It is null until InitializeUpgrades runs.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Upgrade[] m_engineTypes;
    /// <summary>
    /// Fuselage slot catalogue of nine upgrades, filled by SetFuselage and stored under FUSELAGE.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Upgrade[] m_fuselageTypes;
    /// <summary>
    /// Head slot catalogue of nine upgrades. It is filled by SetHelmet, whose name differs from the
    /// HEAD key the array is stored under.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Upgrade[] m_headTypes;
    /// <summary>
    /// Container slot catalogue of nine upgrades, filled by SetContainer and stored under
    /// CONTAINER.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Upgrade[] m_containerTypes;
    /// <summary>
    /// Wings slot catalogue of nine upgrades, filled by SetWings and stored under WINGS.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Upgrade[] m_wingsTypes;
    /// <summary>
    /// Booster slot catalogue of nine upgrades, filled by SetBooster and stored under BOOSTER.
    /// </summary>
    private Polandball.Code.Model.Taxonomy.Upgrade[] m_boosterTypes;

    /// <summary>
    /// Maps each attribute key to its level table. It has seven keys after InitializeAttributes and
    /// is null before. The private setter stops other classes from replacing the dictionary, but
    /// holders can still change its entries or the array elements, and element changes also show
    /// through the private fields.
    /// </summary>
    public Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, Polandball.Code.Model.Taxonomy.Attribute[]> g_PlayerAttributesMap { get; private set; }
    /// <summary>
    /// Maps each slot key to its upgrade catalogue. It has six keys after InitializeUpgrades, and
    /// each value is a nine-element Upgrade array shared by reference with the matching m_ field.
    /// </summary>
    public Dictionary<GameTaxonomy.PLAYER_ITEMS, Polandball.Code.Model.Taxonomy.Upgrade[]> g_PlayerUpgradesMap { get; private set; }
    /// <summary>
    /// Models that start out available, each mapped to 1: twelve keys, two per slot. A model with
    /// no key here has no entry at all, so indexing it throws KeyNotFoundException while
    /// TryGetValue returns false.
    /// </summary>
    public Dictionary<GameTaxonomy.UPGRADE_MODELS, int> g_InitialModelsAvailability { get; private set; }
    /// <summary>
    /// Models that start out bought, each mapped to 1. Each of its six keys is also a key in
    /// g_InitialModelsAvailability, so after both initializers run the bought set sits inside the
    /// available set.
    /// </summary>
    public Dictionary<GameTaxonomy.UPGRADE_MODELS, int> g_InitialModelsBought { get; private set; }
    /// <summary>
    /// Ten ascending percentages set by InitializeCheckPoints. Unlike the g_ properties it has a
    /// public setter, so any caller can replace the whole array, and nothing here checks the length
    /// or order of a replacement.
    /// </summary>
    public int[] CheckPointsPercetages { get; set; }

    /// <summary>
    /// Replaces CheckPointsPercetages with a new ten-element array on each call. It reads no other
    /// state, so it can run before or after any other Initialize method.
    /// </summary>
    public void InitializeCheckPoints()
    {
        // The values are evenly spaced: index i holds (i + 1) * 10, so index 0 is 10, index 4 is
        // 50 and the last index, 9, is 100. A checkpoint at 0 percent is not in the list.
        this.CheckPointsPercetages = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
    }

    /// <summary>
    /// Builds seven attribute tables, keeps each in its field and registers each in a new
    /// g_PlayerAttributesMap. A second call drops the old dictionary and arrays, so references
    /// callers took earlier keep pointing at the old objects.
    /// </summary>
    public void InitializeAttributes()
    {
        // The dictionary must be created first, because the indexer assignments at the end of the
        // method need a live instance and would throw NullReferenceException on null.
        this.g_PlayerAttributesMap = new Dictionary<GameTaxonomy.PLAYER_ATTRIBUTES, Polandball.Code.Model.Taxonomy.Attribute[]>();

        // In each table here the first entry is built with (100, true, 100) and every later entry
        // with false, and the first constructor value rises along the array. For example, index 2
        // of this table is built from (400, false, 109), and the last, index 5, from (1000, false,
        // 119).
        this.m_MoneyPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100),
            new Polandball.Code.Model.Taxonomy.Attribute(200, false, 106),
            new Polandball.Code.Model.Taxonomy.Attribute(400, false, 109),
            new Polandball.Code.Model.Taxonomy.Attribute(500, false, 112),
            new Polandball.Code.Model.Taxonomy.Attribute(700, false, 116),
            new Polandball.Code.Model.Taxonomy.Attribute(1000, false, 119)
        };
        // Fuel table: the first values go 100 to 1400 and the third values 100 to 120. Index 2
        // jumps from 200 to 700 in the first value while the third only moves from 106 to 109.
        this.m_FuelPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100 ),
            new Polandball.Code.Model.Taxonomy.Attribute(200, false, 106 ),
            new Polandball.Code.Model.Taxonomy.Attribute(700, false, 109 ),
            new Polandball.Code.Model.Taxonomy.Attribute(900, false, 112 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1100, false, 116 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1400, false, 120 )
        };
        // Thrust table: five entries whose third values rise in small steps of 2 or 3, namely 100,
        // 102, 104, 106 and 109, while the first values go 100 to 1200.
        this.m_ThrustPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100 ),
            new Polandball.Code.Model.Taxonomy.Attribute(200, false, 102 ),
            new Polandball.Code.Model.Taxonomy.Attribute(600, false, 104 ),
            new Polandball.Code.Model.Taxonomy.Attribute(800, false, 106 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1200, false, 109 )
        };
        // Weight table: the third value drops by 3 per step, 100, 97, 94, 91, 88, against first
        // values of 100, 300, 600, 1000 and 1200.
        this.m_WeightPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100 ),
            new Polandball.Code.Model.Taxonomy.Attribute(300, false, 97 ),
            new Polandball.Code.Model.Taxonomy.Attribute(600, false, 94 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1000, false, 91 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1200, false, 88 )
        };
        // Armor table with eight entries, with first values reaching 2000 and third values
        // reaching 130. Indexes 5 to 7 exist only here, so code that reads one index across every
        // attribute table would fail on the five- and six-entry ones.
        this.m_ArmorPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100 ),
            new Polandball.Code.Model.Taxonomy.Attribute(200, false, 103 ),
            new Polandball.Code.Model.Taxonomy.Attribute(500, false, 106 ),
            new Polandball.Code.Model.Taxonomy.Attribute(900, false, 110 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1100, false, 113 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1400, false, 119 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1700, false, 124 ),
            new Polandball.Code.Model.Taxonomy.Attribute(2000, false, 130 )
        };
        // Drag table with third values 100, 99.5, 99, 98 and 97. The 99.5f literal shows the third
        // constructor parameter accepts a fractional value; the integer literals in the other
        // tables are implicitly converted to that parameter's type.
        this.m_DragPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100 ),
            new Polandball.Code.Model.Taxonomy.Attribute(200, false, 99.5f ),
            new Polandball.Code.Model.Taxonomy.Attribute(600, false, 99 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1000, false, 98 ),
            new Polandball.Code.Model.Taxonomy.Attribute(1600, false, 97 )
        };
        // Handling table: third values 100, 110, 115, 120, 125 and first values 100, 200, 400,
        // 600, 900.
        this.m_HandlingPercentage = new Polandball.Code.Model.Taxonomy.Attribute[]
        {
            new Polandball.Code.Model.Taxonomy.Attribute(100, true, 100 ),
            new Polandball.Code.Model.Taxonomy.Attribute(200, false, 110 ),
            new Polandball.Code.Model.Taxonomy.Attribute(400, false, 115 ),
            new Polandball.Code.Model.Taxonomy.Attribute(600, false, 120 ),
            new Polandball.Code.Model.Taxonomy.Attribute(900, false, 125 )
        };

        // Each of the seven indexer assignments adds one key. The indexer overwrites rather than
        // throwing as Add would, so a repeated key here would silently keep only the last array.
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.MONEY_ATTRIBUTE] = m_MoneyPercentage;
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.FUEL_ATTRIBUTE] = m_FuelPercentage;
        // Armor is registered third even though its field is declared fifth. Lookups go by key and
        // do not depend on this insertion order.
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.ARMOR_ATTRIBUTE] = m_ArmorPercentage;
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.THRUST_ATTRIBUTE] = m_ThrustPercentage;
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.WEIGHT_ATTRIBUTE] = m_WeightPercentage;
        // The map stores the array reference, not a copy, so the drag field and the DRAG_ATTRIBUTE
        // entry always refer to the same elements.
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.DRAG_ATTRIBUTE] = m_DragPercentage;
        // After this line the map holds exactly the seven PLAYER_ATTRIBUTES keys used above. Any
        // other key of that enum has no entry.
        this.g_PlayerAttributesMap[GameTaxonomy.PLAYER_ATTRIBUTES.HANDLING_ATTRIBUTE] = m_HandlingPercentage;
    }

    /// <summary>
    /// Resets g_PlayerUpgradesMap, rebuilds each slot catalogue through the six private Set
    /// methods, then registers each catalogue under its PLAYER_ITEMS key.
    /// </summary>
    public void InitializeUpgrades()
    {
        // A new dictionary is made on each call, so catalogues registered by an earlier call are
        // no longer reachable from the property.
        this.g_PlayerUpgradesMap = new Dictionary<GameTaxonomy.PLAYER_ITEMS, Polandball.Code.Model.Taxonomy.Upgrade[]>();

        // The Set calls must come before the registrations below. Each registration reads an m_
        // field, and if that field's Set method had not run yet, the map would store null for that
        // slot.
        this.SetEngine();
        this.SetFuselage();
        // SetHelmet fills m_headTypes, which is registered below under the HEAD key.
        this.SetHelmet();
        this.SetContainer();
        this.SetWings();
        // SetBooster is the last builder. The six builders neither read nor write each other's
        // fields, so their order among themselves does not change the result.
        this.SetBooster();

        // Registration uses one key per slot, ENGINE, FUSELAGE, HEAD, CONTAINER, WINGS and
        // BOOSTER, six keys in total. Each value is the array just built, shared with its field.
        this.g_PlayerUpgradesMap[GameTaxonomy.PLAYER_ITEMS.ENGINE] = m_engineTypes;
        this.g_PlayerUpgradesMap[GameTaxonomy.PLAYER_ITEMS.FUSELAGE] = m_fuselageTypes;
        this.g_PlayerUpgradesMap[GameTaxonomy.PLAYER_ITEMS.HEAD] = m_headTypes;
        this.g_PlayerUpgradesMap[GameTaxonomy.PLAYER_ITEMS.CONTAINER] = m_containerTypes;
        this.g_PlayerUpgradesMap[GameTaxonomy.PLAYER_ITEMS.WINGS] = m_wingsTypes;
        this.g_PlayerUpgradesMap[GameTaxonomy.PLAYER_ITEMS.BOOSTER] = m_boosterTypes;
    }

    /// <summary>
    /// Rebuilds g_InitialModelsBought with one model per slot. These six are the same models whose
    /// Upgrade is constructed with the true flag at index 0 of each Set method's array.
    /// </summary>
    public void InitializeModelBought()
    {
        // A new dictionary is made on each call, so keys a caller added to the previous dictionary
        // are lost when this runs again.
        this.g_InitialModelsBought = new Dictionary<GameTaxonomy.UPGRADE_MODELS, int>();
        // All six entries hold the same value, 1, and the key set covers each of the six slots
        // once.
        this.g_InitialModelsBought[GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT] = 1;
        this.g_InitialModelsBought[GameTaxonomy.UPGRADE_MODELS.HEAD_H1] = 1;
        this.g_InitialModelsBought[GameTaxonomy.UPGRADE_MODELS.FUSELAGE_NAKED] = 1;
        this.g_InitialModelsBought[GameTaxonomy.UPGRADE_MODELS.BOOSTER_B1] = 1;
        this.g_InitialModelsBought[GameTaxonomy.UPGRADE_MODELS.CONTAINER_C1] = 1;
        this.g_InitialModelsBought[GameTaxonomy.UPGRADE_MODELS.WING_W1] = 1;
    }

    /// <summary>
    /// Rebuilds g_InitialModelsAvailability with twelve models: for each slot, the models at index
    /// 0 and index 1 of that slot's Upgrade array.
    /// </summary>
    public void InitializeAvailability()
    {
        // A new dictionary is made on each call, dropping keys from earlier calls or added by
        // callers.
        this.g_InitialModelsAvailability = new Dictionary<GameTaxonomy.UPGRADE_MODELS, int>();
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT] = 1;
        // ENGINE_TRABANT is the second engine entry, built with the false flag, so it appears here
        // but not in g_InitialModelsBought. For example, ENGINE_DEFAULT has a key in both
        // dictionaries and ENGINE_V8 in neither.
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.HEAD_H1] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.HEAD_H2] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.FUSELAGE_NAKED] = 1;
        // FUSELAGE_COSMONAUT pairs with FUSELAGE_NAKED the way the engine pair above does: index 1
        // is available here while only index 0 is bought.
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.FUSELAGE_COSMONAUT] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.BOOSTER_B1] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.BOOSTER_B2] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.CONTAINER_C1] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.CONTAINER_C2] = 1;
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.WING_W1] = 1;
        // The last pair, WING_W1 and WING_W2, follows the same pattern as the other five slots.
        // Models from index 2 onward in each slot have no key in this dictionary.
        this.g_InitialModelsAvailability[GameTaxonomy.UPGRADE_MODELS.WING_W2] = 1;
    }

    /// <summary>
    /// Builds the nine-entry engine catalogue into m_engineTypes. It is called only from
    /// InitializeUpgrades, and each call builds new Upgrade objects.
    /// </summary>
    private void SetEngine()
    {
        // Each Upgrade takes a number, a flag and its model key, then receives its properties,
        // sprite and prefab paths and description through an object initializer. Only the first
        // entry has the true flag, and the first number climbs from 400 to 1600 across the nine
        // engines.
        m_engineTypes = new Polandball.Code.Model.Taxonomy.Upgrade[]
        {
            new Polandball.Code.Model.Taxonomy.Upgrade(400, true, GameTaxonomy.UPGRADE_MODELS.ENGINE_DEFAULT)
            {
                // Each engine's property list pairs a thrust value with a weight value. Across the
                // array thrust rises from 3350 to 3700 and weight from 10 to 20; for example, the
                // second engine has 3400 thrust and weight 11. The paths are extensionless strings
                // written out for each entry rather than derived from the index, and nothing in
                // this class opens them.
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3350), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 10)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep1",
                SpritePath_HighRes = "Textures/Engine/p1",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root1",
                Description = "Better than nothing!"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(600, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_TRABANT)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3400), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 11)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep2",
                SpritePath_HighRes = "Textures/Engine/p2",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root2",
                Description = "I won't get far with this"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(800, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_V8)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3430), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 12)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep3",
                SpritePath_HighRes = "Textures/Engine/p3",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root3",
                Description = "A jedzie mi tu czolg"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(900, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_FIREENGINE)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3480), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 13)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep4",
                SpritePath_HighRes = "Textures/Engine/p4",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root4",
                Description = "Used by LatviaBall to feed the birds"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1000, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_DRAGONENGINE)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3530), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 14)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep5",
                SpritePath_HighRes = "Textures/Engine/p5",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root5",
                Description = "The dust is a thing from the past"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1200, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_BMW)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3570), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 15)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep6",
                SpritePath_HighRes = "Textures/Engine/p6",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root6",
                Description = "Finally some action"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1300, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_ROCKETENGINE)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3600), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 16)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep8",
                SpritePath_HighRes = "Textures/Engine/p7",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root7",
                Description = "Better call Germony ball"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1400, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_HUBBLETELESCOPE)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3640), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 18)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep7",
                SpritePath_HighRes = "Textures/Engine/p8",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root8",
                Description = "We can reach into space"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1600, false, GameTaxonomy.UPGRADE_MODELS.ENGINE_UFO9)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 3700), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 20)  },
                SpritePath_LowRes = "Textures/Engine/SmallSize/ep9",
                SpritePath_HighRes = "Textures/Engine/p9",
                PrefabPath_HighRes = "Prefabs/Rocket/Engine/root9",
                Description = "Aliens helped PolandBall to build this"
            }
        };
    }

    /// <summary>
    /// Builds the nine fuselage upgrades into m_fuselageTypes. Only FUSELAGE_NAKED, at index 0, has
    /// the true flag.
    /// </summary>
    private void SetFuselage()
    {
        // The first constructor number rises from 400 to 1000. The model keys run NAKED,
        // COSMONAUT, then FUSELAGE1 to FUSELAGE6 and FUSELAGE9, and the code uses them as written.
        m_fuselageTypes = new Polandball.Code.Model.Taxonomy.Upgrade[]
        {
            new Polandball.Code.Model.Taxonomy.Upgrade(400, true, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_NAKED)
            {
                // Fuselage properties pair armor with weight. Armor climbs from 350 to 2150 while
                // weight only goes from 20 to 30; for example, index 3 has armor 900 and weight
                // 23.
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 350), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 20)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp1",
                SpritePath_HighRes = "Textures/Fuselage/p1",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root1",
                Description = "Armor used by Poland since 1912"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(500, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_COSMONAUT)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 450), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 21)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp2",
                SpritePath_HighRes = "Textures/Fuselage/p2",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root2",
                Description = "Let's hope we don't get burned"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(550, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE1)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 600), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 22)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp3",
                SpritePath_HighRes = "Textures/Fuselage/p3",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root3",
                Description = "The cleansing"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(600, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE2)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 900), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 23)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp4",
                SpritePath_HighRes = "Textures/Fuselage/p4",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root4",
                Description = "Get off my lawn! RussiaBall"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(670, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE3)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 1200), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 24)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp5",
                SpritePath_HighRes = "Textures/Fuselage/p5",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root5",
                Description = "Smile GreeceBall, I won't bite you"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(730, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE4)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 1500), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 26)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp6",
                SpritePath_HighRes = "Textures/Fuselage/p6",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root6",
                Description = "This helped Poland a lot in WWII;...oh wait"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(800, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE5)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 1700), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 27)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp7",
                SpritePath_HighRes = "Textures/Fuselage/p7",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root7",
                Description = "Stronger than a Panzer IV"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(900, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE6)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 1900), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 28)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp8",
                SpritePath_HighRes = "Textures/Fuselage/p8",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root8",
                Description = "USABall would kill for something like this"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1000, false, GameTaxonomy.UPGRADE_MODELS.FUSELAGE_FUSELAGE9)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.ARMOR_UPGRADE_PROPERTY, 2150), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 30)  },
                SpritePath_LowRes = "Textures/Fuselage/SmallSize/fp9",
                SpritePath_HighRes = "Textures/Fuselage/p9",
                PrefabPath_HighRes = "Prefabs/Rocket/Fuselage/root9",
                Description = "Not even nuclear bombs will damage this"
            }
        };
    }
    /// <summary>
    /// Builds nine head upgrades, HEAD_H1 to HEAD_H9, into m_headTypes. The first number rises from
    /// 400 to 1200 in steps of 100.
    /// </summary>
    private void SetHelmet()
    {
        // Only index 0, HEAD_H1, has the true flag, which matches its key in
        // g_InitialModelsBought.
        m_headTypes = new Polandball.Code.Model.Taxonomy.Upgrade[]
        {
            new Polandball.Code.Model.Taxonomy.Upgrade(400, true, GameTaxonomy.UPGRADE_MODELS.HEAD_H1)
            {
                // Head properties pair drag with weight. Drag falls by exactly 1 per step, from 40
                // to 32, while weight rises from 10 to 20; for example, HEAD_H4 at index 3 has
                // drag 37 and weight 14.
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 40), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 10)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp1",
                SpritePath_HighRes = "Textures/Helmet/p1",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root1",
                Description = "At least we try"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(500, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H2)
            {
               Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 39), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 12)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp2",
                SpritePath_HighRes = "Textures/Helmet/p2",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root2",
               Description="At least we can eat in space"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(600, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H3)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 38), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 13)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp3",
                SpritePath_HighRes = "Textures/Helmet/p3",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root3",
		Description="Rihannha can into space"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(700, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H4)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 37), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 14)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp4",
                SpritePath_HighRes = "Textures/Helmet/p4",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root4",
		Description="I believe I can't fly, I believe I can't touch the sky"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(800, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H5)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 36), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 15)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp5",
                SpritePath_HighRes = "Textures/Helmet/p5",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root5",
		Description="The immortal pump of hate...Beware countryballs"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(900, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H6)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 35), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 16)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp6",
                SpritePath_HighRes = "Textures/Helmet/p6",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root6",
		Description="A little bit rusty from the war, but still working "
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1000, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H7)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 34), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 17)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp7",
                SpritePath_HighRes = "Textures/Helmet/p7",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root7",
		Description="GermoneyBall lent me this. But I won't return it back >:) muhaha"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1100, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H8)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 33), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 18)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp8",
                SpritePath_HighRes = "Textures/Helmet/p8",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root8",
		Description="Can't wait to see other countryballs reaction on this one"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1200, false, GameTaxonomy.UPGRADE_MODELS.HEAD_H9)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.DRAG_UPGRADE_PROPERTY, 32), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 20)  },
                SpritePath_LowRes = "Textures/Helmet/SmallSize/hp9",
                SpritePath_HighRes = "Textures/Helmet/p9",
                PrefabPath_HighRes = "Prefabs/Rocket/Helmet/root9",
		Description="They use this in the new Startgates movies"
            }
        };
    }

    /// <summary>
    /// Builds nine container upgrades, CONTAINER_C1 to CONTAINER_C9, into m_containerTypes. The
    /// first number rises from 400 to 1100 in steps of 100, then jumps to 1300 for the last entry.
    /// </summary>
    private void SetContainer()
    {
        // Only CONTAINER_C1, at index 0, is built with the true flag.
        m_containerTypes = new Polandball.Code.Model.Taxonomy.Upgrade[]
        {
            new Polandball.Code.Model.Taxonomy.Upgrade(400, true, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C1)
            {
                // Container properties pair fuel with weight: fuel goes from 180 to 1450 and
                // weight from 50 to 78, the highest weight values of any slot. For example,
                // CONTAINER_C5 at index 4 has fuel 530 and weight 64.
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 180), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 50)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup1",
                SpritePath_HighRes = "Textures/FuelContainer/p1",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root1",
                Description = "Expired oil"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(500, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C2)
            {
                 Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 250), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 53)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup2",
                SpritePath_HighRes = "Textures/FuelContainer/p2",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root2",
		Description="I can use grandma's stove in space"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(600, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C3)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 360), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 58)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup3",
                SpritePath_HighRes = "Textures/FuelContainer/p3",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root3",
		Description="If this can hold coffe, it will hold oil too"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(700, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C4)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 450), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 61)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup4",
                SpritePath_HighRes = "Textures/FuelContainer/p4",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root4",
		Description="Let's add some vodka here"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(800, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C5)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 530), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 64)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup5",
                SpritePath_HighRes = "Textures/FuelContainer/p5",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root5",
		Description="R2G1 it's that you?"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(900, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C6)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 600), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 68)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup6",
                SpritePath_HighRes = "Textures/FuelContainer/p6",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root6",
		Description="In case we get our hands dirty in space"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1000, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C7)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 800), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 70)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup7",
                SpritePath_HighRes = "Textures/FuelContainer/p7",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root7",
		Description="Can't wait to try this one"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1100, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C8)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 1000), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 76)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup8",
                SpritePath_HighRes = "Textures/FuelContainer/p8",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root8",
		Description="CERN technology"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1300, false, GameTaxonomy.UPGRADE_MODELS.CONTAINER_C9)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.FUEL_UPGRADE_PROPERTY, 1450), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 78)  },
                SpritePath_LowRes = "Textures/FuelContainer/SmallSize/fup9",
                SpritePath_HighRes = "Textures/FuelContainer/p9",
                PrefabPath_HighRes = "Prefabs/Rocket/FuelContainer/root9",
		Description="Finding God into space"
            }
        };
    }

    /// <summary>
    /// Builds nine wing upgrades, WING_W1 to WING_W9, into m_wingsTypes. The first number rises
    /// from 400 to 1200, and only WING_W1 has the true flag.
    /// </summary>
    private void SetWings()
    {
        m_wingsTypes = new Polandball.Code.Model.Taxonomy.Upgrade[]
        {
            new Polandball.Code.Model.Taxonomy.Upgrade(400, true, GameTaxonomy.UPGRADE_MODELS.WING_W1)
            {
                // Wing handling values are fractional, rising by 0.05 from 0.6 to 0.9 and then by
                // 0.1 to 1.0 and 1.1, while weight rises from 10 to 30. For example, WING_W3 at
                // index 2 has handling 0.7 and weight 15.
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.6f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 10)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp1",
                SpritePath_HighRes = "Textures/Wings/p1",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root1",
		Description="Really? Even in 1870 they had better wings"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(500, false, GameTaxonomy.UPGRADE_MODELS.WING_W2)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.65f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 12)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp2",
                SpritePath_HighRes = "Textures/Wings/p2",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root2",
		Description="Used by grandma in her old kitchen"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(600, false, GameTaxonomy.UPGRADE_MODELS.WING_W3)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.7f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 15)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp3",
                SpritePath_HighRes = "Textures/Wings/p3",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root3",
		Description="These embroidery models on my wings will help me out"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(700, false, GameTaxonomy.UPGRADE_MODELS.WING_W4)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.75f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 18)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp4",
                SpritePath_HighRes = "Textures/Wings/p4",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root4",
		Description="Finally something a little bit more aerodynamic"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(800, false, GameTaxonomy.UPGRADE_MODELS.WING_W5)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.8f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 20)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp5",
                SpritePath_HighRes = "Textures/Wings/p5",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root5",
		Description="Hmm...this looks heavy"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(900, false, GameTaxonomy.UPGRADE_MODELS.WING_W6)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.85f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 22)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp6",
                SpritePath_HighRes = "Textures/Wings/p6",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root6",
		Description="Oh I remeber these wings from WWII..Let's use them again"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1000, false, GameTaxonomy.UPGRADE_MODELS.WING_W7)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 0.9f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 24)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp7",
                SpritePath_HighRes = "Textures/Wings/p7",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root7",
		Description="I stole EnglandBall's technology to build these wings"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1100, false, GameTaxonomy.UPGRADE_MODELS.WING_W8)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 1.0f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 27)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp8",
                SpritePath_HighRes = "Textures/Wings/p8",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root8",
		Description="Not even Eloom Musky doesn't know how to build this"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1200, false, GameTaxonomy.UPGRADE_MODELS.WING_W9)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.HANDLING_UPGRADE_PROPERTY, 1.1f), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 30)  },
                SpritePath_LowRes = "Textures/Wings/SmallSize/wp9",
                SpritePath_HighRes = "Textures/Wings/p9",
                PrefabPath_HighRes = "Prefabs/Rocket/Wings/root9",
		Description="It's a bird it's a plane it's superman...No, it's just me Polandball"
            }
        };
    }

    /// <summary>
    /// Builds nine booster upgrades into m_boosterTypes. The first number starts at 300, lower than
    /// in any other slot, and rises by 100 to 1100.
    /// </summary>
    private void SetBooster()
    {
        // Only BOOSTER_B1, at index 0, has the true flag, matching its key in
        // g_InitialModelsBought.
        m_boosterTypes = new Polandball.Code.Model.Taxonomy.Upgrade[]
        {
            new Polandball.Code.Model.Taxonomy.Upgrade(300, true, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B1)
            {
                // Booster properties use the same two property kinds as the engine, thrust and
                // weight, but with lower thrust: 1200 to 2100 in steps of 100, except a final step
                // of 200. Weight goes from 10 to 16 and includes 11.5 and 13.5; for example,
                // BOOSTER_B3 at index 2 has thrust 1400 and weight 11.5.
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1200), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 10)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp1",
                SpritePath_HighRes = "Textures/Boosters/p1",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root1",
		Description="Slowly But Surely"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(400, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B2)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1300), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 11)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp2",
                SpritePath_HighRes = "Textures/Boosters/p2",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root2",
		Description="I hope they won't explode"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(500, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B3)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1400), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 11.5f)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp3",
                SpritePath_HighRes = "Textures/Boosters/p3",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root3",
		Description="Smokin' balls"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(600, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B4)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1500), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 12)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp4",
                SpritePath_HighRes = "Textures/Boosters/p4",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root4",
		Description="FranceBall technology..oh boy why FranceBall?"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(700, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B5)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1600), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 13)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp5",
                SpritePath_HighRes = "Textures/Boosters/p5",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root5",
		Description="Magic drink by RussiaBall"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(800, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B6)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1700), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 13.5f)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp6",
                SpritePath_HighRes = "Textures/Boosters/p6",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root6",
		Description="Modified hammer drill of the Bear"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(900, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B7)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1800), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 14)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp7",
                SpritePath_HighRes = "Textures/Boosters/p7",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root7",
		Description="We can buy this on Usteam. However it's cheaper on Brown Man Gaming"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1000, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B8)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 1900), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 15)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp8",
                SpritePath_HighRes = "Textures/Boosters/p8",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root8",
		Description="Han Mono Technology"
            },
            new Polandball.Code.Model.Taxonomy.Upgrade(1100, false, GameTaxonomy.UPGRADE_MODELS.BOOSTER_B9)
            {
                Properties = new List<UpgradeProperty>() { new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.THRUST_UPGRADE_PROPERTY, 2100), new UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES.WEIGHT_UPGRADE_PROPERTY, 16)  },
                SpritePath_LowRes = "Textures/Boosters/SmallSize/bp9",
                SpritePath_HighRes = "Textures/Boosters/p9",
                PrefabPath_HighRes = "Prefabs/Rocket/Boosters/root9",
		Description="Interstellar new chnology: 1 hour in space will take 1 hour on Earth."
            }
        };
    }
}

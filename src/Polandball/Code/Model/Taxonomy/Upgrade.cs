/*
 * Describes a purchasable upgrade model: BasicAsset's price and availability, plus a model type
 * fixed at construction, a list of property/value pairs, sprite and prefab paths in two
 * resolutions and a description. UpgradeProperty is one such pair, with both parts mutable.
 */
using System;
using System.Collections.Generic;

namespace Polandball.Code.Model.Taxonomy {
    public class Upgrade : BasicAsset {

        public Upgrade(int price, bool isAvailable, GameTaxonomy.UPGRADE_MODELS type) : base (price, isAvailable) {
            UpgradeType = type;
            // Starts as an empty list rather than null, but the public setter can still replace
            // it, including with null.
            Properties = new List<UpgradeProperty>();
        }

        public GameTaxonomy.UPGRADE_MODELS UpgradeType { get; private set; }
        public List<UpgradeProperty> Properties { get; set; }

        public String SpritePath_HighRes { get; set; }
        public String SpritePath_LowRes { get; set; }

        public String PrefabPath_HighRes { get; set; }
        public String PrefabPath_LowRes { get; set; }

        public String Description { get; set; }

	}

    public class UpgradeProperty {

        public UpgradeProperty(GameTaxonomy.UPGRADES_PROPERTIES property, float value) {           
            Value = value;
            Property = property;
        }

        public float Value { get; set; }
        public GameTaxonomy.UPGRADES_PROPERTIES Property { get; set; }
    }
}

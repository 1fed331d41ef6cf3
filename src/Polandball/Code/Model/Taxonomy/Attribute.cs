/*
 * Holds a priced, availability-flagged asset plus a float value, which is set in the constructor
 * and can be changed later through SetValue.
 */
using System;

namespace Polandball.Code.Model.Taxonomy {
    public class Attribute : BasicAsset {

        public Attribute(int price, bool isAvailable, float value) : base(price, isAvailable) {
            SetValue(value);           
        }
        public float Value { get; private set; }

        public void SetValue( float value ) {
            this.Value = value;
        }
	}
}

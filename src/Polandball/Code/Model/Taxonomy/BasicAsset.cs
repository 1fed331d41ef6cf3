/*
 * Abstract base for purchasable assets: an integer price and an availability flag, set by the
 * constructor and afterwards changed only through SetPrice and SetIsAvailable.
 */
namespace Polandball.Code.Model.Taxonomy {
    public abstract class BasicAsset {

        public BasicAsset(int price, bool isAvailable) {
            Price = price;
            IsAvailable = isAvailable;
        }

        public int Price { get; private set; }
        public bool IsAvailable { get; private set; }

        public void SetPrice(int price) {
            Price = price;
        }

        public void SetIsAvailable(bool isAvailable) {
            IsAvailable = isAvailable;
        }

	}
}

/*
 * Builds a shop bundle of wooden construction pieces and prices it from the ShopPrice of each
 * piece, multiplied by its count.
 */
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.ShopItems
{
    public class BaseHousePackage : ShopItem
    {
        public BaseHousePackage()
            : base()
        {
            IconSprite = "base_house_package_icon";
            Name = "base_house_package_name";
            Description = "base_house_package_description";
            Items.Add(new Construction.WoodFoundation(), 4);
            Items.Add(new Construction.WoodWall(), 6);
            Items.Add(new Construction.WoodWallDoor(), 1);
            Items.Add(new Construction.WoodWallWindow(), 1);
            Items.Add(new Construction.WoodCeiling(), 4);
            // SetPrice sums only the entries already in Items, so it has to run after every Add.
            // The bundle holds 4+6+1+1+4 = 16 pieces.
            SetPrice();
        }
    }
}

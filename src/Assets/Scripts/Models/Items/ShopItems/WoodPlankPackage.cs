/*
 * Offers 10 WoodPlankItem. SetPrice then gives a Price of 10 × 10 = 100 from the plank's
 * ShopPrice.
 */
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.ShopItems
{
    public class WoodPlankPackage : ShopItem
    {
        public WoodPlankPackage()
            : base()
        {
            IconSprite = "Item_Woodplanks";
            Name = "item-wood_planks";
            Description = "item-wood_planks_description";
            Items.Add(new WoodPlankItem(), 10);
            SetPrice();
        }
    }
}

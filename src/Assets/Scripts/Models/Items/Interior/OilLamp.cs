/*
 * Declares the oil lamp as a common, stackable furniture item with CraftTime 10 and a
 * three-ingredient recipe: two MetalFragment, one GlassFragment and two Jir.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior
{
    public class OilLamp : ItemBase
    {
        public OilLamp()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Oil Lamp";
            LocalizedName = "item-oil_lamp";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_OilLamp";
            Prefab = "Prefabs/Items/OilLamp";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/OilLampTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/OilLamp";
            CraftTime = 10;
            // A second assignment to an equal key would overwrite its count rather than add to it,
            // so each ingredient appears once here.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new MetalFragment()] = 2;
            Recipe[new GlassFragment()] = 1;
            Recipe[new Jir()] = 2;
        }
    }
}

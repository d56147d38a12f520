/*
 * Defines the stackable stone resource. Its Name is "Stone" although the class is StoneResource,
 * and the Arrow and stone hatchet recipes use it as an ingredient.
 */
using UnityEngine;

namespace Assets.Scripts.Models.Items.Resource
{
    public class StoneResource : ItemBase
    {
        public StoneResource()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "Stone";
            LocalizedName = "item-stone";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Rock_Icon";
            Prefab = "Prefabs/Items/Stone";
 
        }
    }
}

/*
 * Defines GlassFragment as a stackable resource item. Its constructor assigns inherited fields,
 * including a world prefab path. It sets no recipe, craft time or cooking result.
 */
using UnityEngine;

namespace Assets.Scripts.Models.Items.Resource
{
    public class GlassFragment : ItemBase
    {
        public GlassFragment()
        {
            Category = ItemCategory.Resource;
            Name = "GlassFragment";
            LocalizedName = "item-glass_fragment";
            LocalizedType = "item_type-resource";
            Description = "item_type-resource_descr";
            IconSprite = "GlassFragment_Icon";
            Prefab = "Prefabs/Items/GlassFragments";
            IsStackable = true;
        }
    }
}

using System.Collections.Generic;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items
{
    /// <summary>
    /// A building part. PositionsInBuildSquare are its slots in a 4-unit build square, relative to
    /// the square's corner.
    /// </summary>
    public class ConstructionItem : ItemBase
    {
        public List<Vector3> PositionsInBuildSquare { get; protected set; }
        public string ConstructionPrefab { get; protected set; }
        public string ConstructionPrefabTemplate { get; protected set; }
        public string AdditionalItemPrefab { get; protected set; }
        public ConstructionObjectType ConstructionType { get; protected set; }

        public ConstructionItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            LocalizedType = "item_type-construction";
            Description = "item_type-construction_descr";
        }
    }
}

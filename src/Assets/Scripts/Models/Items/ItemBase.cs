/*
 * Holds every field an item kind can carry, each set by a subclass constructor. Subclasses fill
 * only the fields that apply to them; the rest keep the language defaults of null, 0 or false. The
 * base constructor runs first and raises GetResourceFactor to 1, so a subclass can still override
 * it. Equals and GetHashCode both use Name, which lets items serve as Dictionary keys in Recipe
 * and CookingResult.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.CharsEffects;

namespace Assets.Scripts.Models.Items
{
    /// <summary>
    /// Data of one kind of item. Two items are equal when their Names are equal, so a fresh
    /// instance finds its entry in a recipe, a cooking result or an inventory.
    /// </summary>
    public class ItemBase
    {
        public ItemCategory Category { get; protected set; }
        public ClothingCategory ClothingCategory { get; protected set; }
        public string Name { get; protected set; }
        public string LocalizedName { get; protected set; }
        public string LocalizedType { get; protected set; }
        public string Description { get; protected set; }
        public string IconSprite { get; protected set; }
        public string Prefab { get; protected set; }
        public string InHandPrefab { get; protected set; }
        public string GroundPlacementTemplatePrefab { get; protected set; }
        public string GroundPlacementPrefab { get; protected set; }
        public float CraftTime { get; protected set; }
        public float DamagePoints { get; protected set; }
        public float AttackTime { get; protected set; }
        public int Durability { get; protected set; }
        /// <summary>
        /// This is the only property with a public setter, so code outside the item hierarchy can
        /// change it, while Durability can only be set by subclasses.
        /// </summary>
        public int CurrentDurability { get; set; }
        public bool MiningItem { get; protected set; }
        public float GetResourceFactor { get; protected set; }
        public bool IsStackable { get; protected set; }
        public bool Usable { get; protected set; }
        public int ShopPrice { get; protected set; }
        public float EnergyOfBurning { get; protected set; }
        public float TimeOfBurning { get; protected set; }
        public float EnergyToCook { get; protected set; }
        public ItemConverterType ItemConverterType { get; protected set; }
        /// <summary>
        /// Maps each ingredient to its count; it stays null for items that assign no recipe, such
        /// as the Recipe base, so readers must allow for null.
        /// </summary>
        public Dictionary<ItemBase, int> Recipe { get; protected set; }
        public Dictionary<ItemBase, int> CookingResult { get; protected set; }
        public bool IsFullPacking { get; protected set; }
        public string PackingItem { get; protected set; }
        public BaseItemEffect ItemEffect { get; protected set; }

        // A mining item yields in full unless it names a smaller factor.
        public ItemBase()
        {
            GetResourceFactor = 1;
        }

        /// <summary>
        /// The as-cast gives null for null and for anything that is not an item, so Equals returns
        /// false for those. Items with the same Name are equal whatever their subclass, and two
        /// items whose Names are both null also count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ItemBase other = obj as ItemBase;
            return other != null && other.Name == Name;
        }

        /// <summary>
        /// Hashes the same field that Equals compares, so equal items share a hash; a null Name
        /// hashes to 0 instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}

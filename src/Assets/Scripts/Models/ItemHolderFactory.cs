/*
 * Turns a string item id into a new inventory stack. GetItem compares the id against a fixed chain
 * of string literals, builds the matching item object and wraps it with the requested amount in an
 * ItemHolder. Only seven constructors receive currentDurability: the two hatchets, the small stone
 * hatchet, hammer, sledgehammer, machete and crowbar. Every other branch ignores it. An id that
 * matches nothing logs an error through Unity's Debug and yields null. ItemHolderSaveModel holds
 * the same three values GetItem takes (name, amount, durability) as plain public fields.
 */
using Assets.Scripts.Models.Items.Common;
using Assets.Scripts.Models.Items.Construction;
using Assets.Scripts.Models.Items.Food;
using Assets.Scripts.Models.Items.Interior;
using Assets.Scripts.Models.Items.Interior.Furniture;
using Assets.Scripts.Models.Items.Interior.Rugs;
using Assets.Scripts.Models.Items.Others;
using Assets.Scripts.Models.Items.Others.Rugs;
using Assets.Scripts.Models.Items.Recipes;
using Assets.Scripts.Models.Items.Recipes.Furniture;
using Assets.Scripts.Models.Items.Recipes.Rugs;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.Items.Weapon;
using Assets.Scripts.Models.Items.Сlothing;
using UnityEngine;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// Holds no fields, so any instance behaves the same, and each GetItem call builds a fresh item
    /// object rather than sharing one between holders.
    /// </summary>
    public class ItemHolderFactory
    {
        /// <summary>
        /// Empty because the factory carries no state to set up.
        /// </summary>
        public ItemHolderFactory() { }

        /// <summary>
        /// amount is passed to ItemHolder without any check, so zero or negative counts arrive
        /// unchanged. currentDurability defaults to -1 when omitted and is forwarded as is to the
        /// durability-taking tool constructors. For example, GetItem("Machete", 1) builds
        /// Machete(-1), while GetItem("Bow", 1, 50) drops the 50 because Bow() takes no argument.
        /// </summary>
        public ItemHolder GetItem(string itemId, int amount, int currentDurability = -1)
        {
            // Starting at null lets the final check detect an id that no branch matched. Matching
            // uses string ==, which is ordinal and case-sensitive, so ids must be spelled exactly
            // as the literals below, spaces included. "Wood Plank" matches but "WoodPlank" or
            // "wood plank" does not. Because the chain is else-if, only the first matching literal
            // is used. A null itemId equals none of them and falls through to the error below.
            ItemHolder result = null;    
            
            //Weapons
            if (itemId == "Metal Hatchet") result = new ItemHolder(new MetalHatchetItem(currentDurability), amount);
            else if (itemId == "Stone Hatchet") result = new ItemHolder(new StoneHatchetItem(currentDurability), amount);
            else if (itemId == "Hammer") result = new ItemHolder(new HammerItem(currentDurability), amount);
            else if (itemId == "Sledgehammer") result = new ItemHolder(new SledgehammerItem(currentDurability), amount);
            else if (itemId == "Bow") result = new ItemHolder(new Bow(), amount);
            else if (itemId == "Arrow") result = new ItemHolder(new Arrow(), amount);
            else if (itemId == "Machete") result = new ItemHolder(new Machete(currentDurability), amount);
            else if (itemId == "Crowbar") result = new ItemHolder(new Crowbar(currentDurability), amount);
            else if (itemId == "Small Stone Hatchet") result = new ItemHolder(new SmallStoneHatchet(currentDurability), amount);
            else if (itemId == "Bayonet") result = new ItemHolder(new Bayonet(), amount);
            else if (itemId == "Colt") result = new ItemHolder(new Colt(), amount);
            else if (itemId == "ColtAmmo") result = new ItemHolder(new Ammo45ACP(), amount);
            
            //Cloth
            else if (itemId == "Cap") result = new ItemHolder(new Cap(), amount);
            else if (itemId == "Vest") result = new ItemHolder(new Vest(), amount);
            else if (itemId == "Pants") result = new ItemHolder(new Pants(), amount);
            else if (itemId == "Boots") result = new ItemHolder(new Boots(), amount);
            

            //Resource
            else if (itemId == "Stone") result = new ItemHolder(new StoneResource(), amount);
            else if (itemId == "Wood") result = new ItemHolder(new WoodResource(), amount);
            else if (itemId == "Jir") result = new ItemHolder(new Jir(), amount);
            else if (itemId == "MetalOre") result = new ItemHolder(new MetalOre(), amount);
            else if (itemId == "MetalFragment") result = new ItemHolder(new MetalFragment(), amount);
            else if (itemId == "SulfurOre") result = new ItemHolder(new SulfurOre(), amount);
            else if (itemId == "Sulfur") result = new ItemHolder(new Sulfur(), amount);
            else if (itemId == "Wood Plank") result = new ItemHolder(new WoodPlankItem(), amount);
            else if (itemId == "Cloth") result = new ItemHolder(new Cloth(), amount);
            else if (itemId == "GlassFragment") result = new ItemHolder(new GlassFragment(), amount);
            else if (itemId == "GunPowder") result = new ItemHolder(new GunPowder(), amount);

            //Crafting - Furniture
            else if (itemId == "Bed Recipe") result = new ItemHolder(new BedRecipe(), amount);
            else if (itemId == "Room Devider Recipe") result = new ItemHolder(new RoomDividerCupboardRecipe(), amount);
            else if (itemId == "Closed Cupboard Recipe") result = new ItemHolder(new ClosedCupboardRecipe(), amount);
            else if (itemId == "Office Desk Recipe") result = new ItemHolder(new OfficeDeskRecipe(), amount);
            else if (itemId == "Dinner Desk Recipe") result = new ItemHolder(new DinnerDeskRecipe(), amount);


            //Crafting - Rugs
            else if (itemId == "Wilson Recipe") result = new ItemHolder(new WilsonRecipe(), amount);

            //Crafting - Weapon and tools
            else if (itemId == "MetalHatchetRecipe") result = new ItemHolder(new MetalHatchetRecipe(), amount);
            else if (itemId == "Hammer Recipe") result = new ItemHolder(new HammerRecipe(), amount);
            else if (itemId == "Sledgehammer Recipe") result = new ItemHolder(new SledgehammerRecipe(), amount);

            else if (itemId == "OldRugRecipe") result = new ItemHolder(new OldRugRecipe(), amount);
            else if (itemId == "BearRugRecipe") result = new ItemHolder(new BearRugRecipe(), amount);
            else if (itemId == "ZebraRugRecipe") result = new ItemHolder(new ZebraRugRecipe(), amount);
            else if (itemId == "Sheep Rug Recipe") result = new ItemHolder(new SheepRugRecipe(), amount);
            else if (itemId == "Coffee Rug Recipe") result = new ItemHolder(new CoffeeRugRecipe(), amount);
            else if (itemId == "Square Rug Recipe") result = new ItemHolder(new SquareRugRecipe(), amount);
            else if (itemId == "Cyrcle Rug Recipe") result = new ItemHolder(new CyrcleRugRecipe(), amount);
            else if (itemId == "Childhood Rug Recipe") result = new ItemHolder(new ChildhoodRugRecipe(), amount);
            else if (itemId == "Traditional Rug Recipe") result = new ItemHolder(new TraditionalRugRecipe(), amount);
            else if (itemId == "Modern Rug Recipe") result = new ItemHolder(new ModernRugRecipe(), amount);


            //Furniture
            else if (itemId == "Wilson") result = new ItemHolder(new Wilson(), amount);
            else if (itemId == "Bed") result = new ItemHolder(new BedItem(), amount);
            else if (itemId == "CupboardRoomDivider") result = new ItemHolder(new RoomDividerCupboardItem(), amount); 
            else if (itemId == "CupboardClosed") result = new ItemHolder(new ClosedCupboardItem(), amount);
            else if (itemId == "OfficeDesk") result = new ItemHolder(new OfficeDeskItem(), amount);
            else if (itemId == "DinnerDesk") result = new ItemHolder(new DinnerDeskItem(), amount);
            else if (itemId == "Workbench") result = new ItemHolder(new WorkbenchItem(), amount);
            else if (itemId == "Oil Lamp") result = new ItemHolder(new OilLamp(), amount);

            //Rugs
            else if (itemId == "Old Rug") result = new ItemHolder(new OldRug(), amount);
            else if (itemId == "Bear Rug") result = new ItemHolder(new BearRug(), amount);
            else if (itemId == "Zebra Rug") result = new ItemHolder(new ZebraRug(), amount);
            else if (itemId == "Sheep Rug") result = new ItemHolder(new SheepRug(), amount);
            else if (itemId == "Coffee Rug") result = new ItemHolder(new CoffeeRug(), amount);
            else if (itemId == "Square Rug") result = new ItemHolder(new SquareRug(), amount);
            else if (itemId == "Cyrcle Rug") result = new ItemHolder(new CyrcleRug(), amount);
            else if (itemId == "Childhood Rug") result = new ItemHolder(new ChildhoodRug(), amount);
            else if (itemId == "Traditional Rug") result = new ItemHolder(new TraditionalRug(), amount);
            else if (itemId == "Modern Rug") result = new ItemHolder(new ModernRug(), amount);

            //Food and Drinks
            else if (itemId == "Bottled Water") result = new ItemHolder(new BottledWater(), amount);
            else if (itemId == "Empty Bottled Water") result = new ItemHolder(new EmptyBottleWater(), amount);
            else if (itemId == "Fish Canned Food") result = new ItemHolder(new CannedFood(), amount);
            else if (itemId == "Meat") result = new ItemHolder(new Meat(), amount);
            else if (itemId == "Meat Grilled") result = new ItemHolder(new MeatGrilled(), amount);
            else if (itemId == "CoffeePack") result = new ItemHolder(new CoffeePack(), amount);


            //Construction
            else if (itemId == "Wood Foundation") result = new ItemHolder(new WoodFoundation(), amount);
            else if (itemId == "Wood Wall") result = new ItemHolder(new WoodWall(), amount);
            else if (itemId == "Wood Wall Window") result = new ItemHolder(new WoodWallWindow(), amount);
            else if (itemId == "Wood Wall Door") result = new ItemHolder(new WoodWallDoor(), amount);
            else if (itemId == "Wood Ceiling") result = new ItemHolder(new WoodCeiling(), amount);
            else if (itemId == "Wooden Stairs") result = new ItemHolder(new WoodenStairs(), amount);
            else if (itemId == "Glass Window Wall") result = new ItemHolder(new GlassWindowWall(), amount);
            else if (itemId == "Stone Wall") result = new ItemHolder(new StoneWall(), amount);
            else if (itemId == "Stone Foundation") result = new ItemHolder(new StoneFoundation(), amount);
            else if (itemId == "Stone Wall Door") result = new ItemHolder(new StoneWallDoor(), amount);

            //Common
            else if (itemId == "Bandage") result = new ItemHolder(new Bandage(), amount);
            else if (itemId == "Camp Fire") result = new ItemHolder(new CampFireItem(), amount);
            else if (itemId == "Furnace") result = new ItemHolder(new FurnaceItem(), amount);
            else if (itemId == "Fence") result = new ItemHolder(new FenceItem(), amount);
            else if (itemId == "Inventory Box") result = new ItemHolder(new InventoryBoxItem(), amount);
            else if (itemId == "MedKit Small") result = new ItemHolder(new MedKitSmall(), amount);
            else if (itemId == "MedKit Medium") result = new ItemHolder(new MedKitMedium(), amount);
            else if (itemId == "MedKit Large") result = new ItemHolder(new MedKitLarge(), amount);
            else if (itemId == "Well") result = new ItemHolder(new Well(), amount);
            else if (itemId == "Meds") result = new ItemHolder(new Meds(), amount);
            else if (itemId == "Torch") result = new ItemHolder(new TorchItem(), amount);

            // Reached when no literal matched, including for a null id. The log reads "Item not
            // found : " followed by the id, and execution continues rather than throwing.
            if (result == null) Debug.LogError("Item not found : " + itemId);

            // Either a new ItemHolder or null, so callers must handle the null case for unknown
            // ids.
            return result;
        }
    }

    /// <summary>
    /// Flat record with the same three pieces GetItem accepts: id string, count and durability. It
    /// has no constructor or logic, so its fields start at null and 0 unless assigned.
    /// </summary>
    public class ItemHolderSaveModel
    {
        /// <summary>
        /// Holds the same kind of string id that GetItem compares against its literals.
        /// </summary>
        public string ItemName;
        /// <summary>
        /// Stack count for the item.
        /// </summary>
        public int Amount;
        /// <summary>
        /// Defaults to 0 when unset, which differs from the -1 default of GetItem's durability
        /// parameter.
        /// </summary>
        public int CurrentDurability;
    }
}

using Assets.Scripts.Controllers;
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Controllers.World;
using Assets.Scripts.Models;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Builds what a Unity scene file would hold: the UI root, the terrain, the world objects and
    /// last the "GameManager" object, whose Awake starts the game.
    /// </summary>
    public static class SceneBuilder
    {
        public static GameManager Build()
        {
            new GameObject("UI Root").AddComponent<UIRoot>();
            GameObject terrain = new GameObject("Terrain");
            terrain.AddComponent<Terrain>();
            terrain.AddComponent<TerrainCollider>();
            // Resource nodes of the scene start themselves.
            Place("Prefabs/Resources/Tree", "Tree", new Vector3(10, 0, 0)).GetComponent<CraftResourceSpawner>().InitByStart = true;
            Place("Prefabs/Resources/Rock", "Rock", new Vector3(-10, 0, 0)).GetComponent<CraftResourceSpawner>().InitByStart = true;
            Place("Prefabs/GroundPlacement/Fence", "Fence", new Vector3(0, 0, -10));
            PlaceAnimal("Prefabs/Animals/Rabbit", "Rabbit", new Vector3(-25, 0, 50));
            PlaceAnimal("Prefabs/Animals/Deer", "Deer", new Vector3(25, 0, 50));
            PlaceAnimal("Prefabs/Animals/Wolf", "Wolf", new Vector3(0, 0, -55));
            // World items to pick up, in rows: weapons, things to use, building parts.
            PlaceItems(new[] { "Small Stone Hatchet", "Hammer", "Bow", "Colt", "ColtAmmo" }, new[] { 1, 1, 1, 1, 10 }, new Vector3(-6, 0, -20));
            PlaceItems(new[] { "Wood", "Stone", "Cloth", "Meat", "Bottled Water", "Bandage", "Vest", "Arrow", "Bed Recipe" },
                new[] { 15, 5, 4, 1, 1, 1, 1, 10, 1 }, new Vector3(-12, 0, 20));
            PlaceItems(new[] { "Wood Foundation", "Wood Wall", "Wood Wall Door", "Wood Ceiling", "Camp Fire", "Bed" }, new[] { 2, 2, 2, 2, 1, 1 }, new Vector3(26, 0, -6));
            Place("Prefabs/Boat", "Boat", new Vector3(20, 0, 0));

            GameObject box = new GameObject("Box");
            box.transform.position = new Vector3(-10, 0, -10);
            box.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
            InventoryBox inventoryBox = box.AddComponent<InventoryBox>();
            inventoryBox.Name = "Box";
            inventoryBox.InitialItems["Wood Plank"] = 4;

            // A spot on the terrain to look at when placing a foundation.
            new GameObject("BuildSite").transform.position = new Vector3(29, 0, 9);

            return new GameObject("GameManager").AddComponent<GameManager>();
        }

        /// <summary>
        /// A scene object of a prefab of the game's resources, at a position.
        /// </summary>
        public static GameObject Place(string prefabPath, string name, Vector3 position)
        {
            GameObject obj = Object.Instantiate(Resources.Load<GameObject>(prefabPath));
            obj.name = name;
            obj.transform.position = position;
            return obj;
        }

        /// <summary>
        /// World items of those ids and amounts, 3 units apart along x, named by id without spaces.
        /// </summary>
        public static void PlaceItems(string[] ids, int[] amounts, Vector3 start)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                WorldItem worldItem = Place("Prefabs/World/WorldItem", ids[i].Replace(" ", ""), start + new Vector3(3 * i, 0, 0)).GetComponent<WorldItem>();
                worldItem.ItemType = ids[i];
                worldItem.Amount = amounts[i];
            }
        }

        /// <summary>
        /// An animal in the middle of its habitat, a 40 by 40 area; its body collider is linked to
        /// it, as Unity's inspector would hold.
        /// </summary>
        public static Animal PlaceAnimal(string prefabPath, string name, Vector3 position)
        {
            Animal animal = Place(prefabPath, name, position).GetComponent<Animal>();
            animal.GetComponentInChildren<AnimalColliderLink>().Animal = animal;
            GameObject habitat = new GameObject(name + "Habitat");
            habitat.transform.position = position;
            habitat.transform.localScale = new Vector3(40, 1, 40);
            animal.Habitat = habitat.AddComponent<AnimalHabitatController>();
            return animal;
        }
    }
}

using Assets.Scripts.Controllers;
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
            Place("Prefabs/Resources/Tree", "Tree", new Vector3(10, 0, 0));
            Place("Prefabs/Resources/Rock", "Rock", new Vector3(-10, 0, 0));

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
    }
}

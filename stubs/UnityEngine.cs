// Stand-in for the Unity engine: no scenes, no rendering; objects, components, the messages Awake and OnDestroy,
// and asset bundles whose art is a blank placeholder that only names the prefabs it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Unity destroys at the end of the frame; here at once.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components)
                    component.SendMessage("OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();

        public GameObject()
        {
        }

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.name = name;
            components.Add(component);
            component.SendMessage("Awake");
            return component;
        }
    }

    public class Component : Object
    {
        // Unity calls its messages whether they are public or not.
        internal void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
    }

    public enum KeyCode
    {
        None
    }

    public class AssetBundle : Object
    {
        private readonly HashSet<string> assetNames;

        private AssetBundle(IEnumerable<string> assetNames)
        {
            this.assetNames = new HashSet<string>(assetNames);
        }

        public static AssetBundle LoadFromStream(Stream stream)
        {
            using StreamReader reader = new(stream);
            return new AssetBundle(reader.ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
        }

        public T LoadAsset<T>(string name) where T : Object, new() => assetNames.Contains(name) ? new T { name = name } : null;
    }
}

namespace UnityEngine.UI
{
    // Only so that `using UnityEngine.UI;` finds the namespace.
    public class Image
    {
    }
}

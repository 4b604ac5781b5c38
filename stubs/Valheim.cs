// Stand-in for Valheim's own types that CalsaTra and the helper libraries touch (the game is not here).
using System.Collections.Generic;
using UnityEngine;

public class ObjectDB : MonoBehaviour
{
    public static ObjectDB instance;
    public List<GameObject> m_items = new();

    private void Awake()
    {
        instance = this;
    }

    public GameObject GetItemPrefab(string name) => m_items.Find(item => item.name == name);
}

public class TreeBase : MonoBehaviour
{
    public DropTable m_dropWhenDestroyed = new();

    private void Awake()
    {
    }
}

public class DropTable
{
    public List<DropData> m_drops = new();

    public struct DropData
    {
        public GameObject m_item;
        public int m_stackMin;
        public int m_stackMax;
        public float m_weight;
    }
}

// Stand-in for the GameObject pool (the CreatePool, Spawn and Recycle extension methods): a small
// working replacement with only the calls the game makes, own code written from those calls.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    static Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>>();
    static Dictionary<GameObject, GameObject> spawned = new Dictionary<GameObject, GameObject>();

    public static void CreatePool(this GameObject prefab, int initialPoolSize = 0)
    {
        if (!pooled.ContainsKey(prefab)) pooled[prefab] = new List<GameObject>();
        List<GameObject> list = pooled[prefab];
        while (list.Count < initialPoolSize) list.Add(inactiveCopy(prefab));
    }

    public static GameObject Spawn(this GameObject prefab, Vector3 position, Quaternion rotation)
    {
        List<GameObject> list;
        GameObject obj = null;
        if (!pooled.TryGetValue(prefab, out list))
        {
            obj = (GameObject)Object.Instantiate(prefab);
            obj.transform.position = position;
            return obj;
        }
        // A destroyed copy compares equal to null and is passed over.
        while (obj == null && list.Count > 0)
        {
            obj = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        if (obj == null) obj = inactiveCopy(prefab);
        obj.transform.position = position;
        spawned[obj] = prefab;
        obj.SetActive(true);
        return obj;
    }

    public static void Recycle(this GameObject obj)
    {
        GameObject prefab;
        if (!spawned.TryGetValue(obj, out prefab))
        {
            Object.Destroy(obj);
            return;
        }
        spawned.Remove(obj);
        obj.SetActive(false);
        obj.transform.parent = null;
        pooled[prefab].Add(obj);
    }

    static GameObject inactiveCopy(GameObject prefab)
    {
        GameObject obj = (GameObject)Object.Instantiate(prefab);
        obj.SetActive(false);
        return obj;
    }
}

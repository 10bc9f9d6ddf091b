/*
 * Object pool keyed by Resources path. CreateObject reactivates an inactive pooled object or
 * instantiates the loaded prefab under the manager, and freeing an object means deactivating it.
 * The timed overload schedules a deactivation that checks a per-object use count, so it frees only
 * the use it was started for.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoSingleton<PoolManager>
{
    private readonly Dictionary<string, List<GameObject>> _pools = new Dictionary<string, List<GameObject>>();
    // Counts the uses of each object, so a lifetime that ends after the object was freed and
    // taken again does not free the new use.
    private readonly Dictionary<GameObject, int> _uses = new Dictionary<GameObject, int>();

    public GameObject CreateObject(string id)
    {
        if (!_pools.TryGetValue(id, out List<GameObject> pool))
        {
            pool = new List<GameObject>();
            _pools.Add(id, pool);
        }

        // Any inactive entry counts as free, so deactivating a pooled object from anywhere returns
        // it to the pool.
        GameObject result = pool.Find(item => !item.activeSelf);
        if (result == null)
        {
            result = Instantiate(Resources.Load<GameObject>(id));
            result.transform.SetParent(transform);
            pool.Add(result);
        }
        result.SetActive(true);
        _uses.TryGetValue(result, out int uses);
        _uses[result] = uses + 1;
        return result;
    }

    public GameObject CreateObject(string id, float lifeTime)
    {
        GameObject result = CreateObject(id);
        StartCoroutine(FreeLater(result, _uses[result], lifeTime));
        return result;
    }

    public void FreeAll()
    {
        foreach (List<GameObject> pool in _pools.Values)
        {
            foreach (GameObject item in pool)
            {
                item.SetActive(false);
            }
        }
    }

    private IEnumerator FreeLater(GameObject item, int use, float lifeTime)
    {
        yield return Yielders.Get(lifeTime);
        // Example: an object taken with a 2 s lifetime at use 1, then freed early and taken again
        // at use 2, is left active when the first timer ends.
        if (_uses[item] == use)
        {
            item.SetActive(false);
        }
    }
}

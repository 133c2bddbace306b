/*
 * Pools hidden GameObjects in a static dictionary keyed by an object, reached through a singleton
 * set in Awake. DestroyObject, either at once or after a coroutine delay, hides the object and
 * appends it to the key's list. getListPool creates each list on first request.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

class UIBufferHelper : MonoBehaviour {

    public static UIBufferHelper instance;
    public static Dictionary<Object, List<GameObject>> s_dictPool = new Dictionary<Object, List<GameObject>>();

    public void Awake()
    {
        instance = this;
    }

    public void DestroyObject(GameObject obj, Object key, float duration)
    {
        StartCoroutine(DestroyObjectAfter(obj, key, duration));
    }
    IEnumerator DestroyObjectAfter(GameObject obj, Object key,float duration)
    {
        // WaitForSeconds counts scaled game time.
        yield return new WaitForSeconds(duration);
        DestroyObject(obj, key);
    }


    public void DestroyObject(GameObject obj, Object key)
    {
        // A null object is ignored and nothing is pooled.
        if (obj != null)
        {
            // Only objects active in the hierarchy move under this helper; inactive ones keep
            // their parent.
            if (obj.activeInHierarchy)
            {
                obj.transform.parent = transform;
            }
            obj.SetActive(false);
            // Add does not check for duplicates, so pooling one object twice lists it twice.
            getListPool(key).Add(obj);
        }
    }

    public void ShowChild(bool isShow)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(isShow);
        }
    }


    public static List<GameObject> getListPool(Object key)
    {
        if (!s_dictPool.ContainsKey(key))
        {
            s_dictPool.Add(key, new List<GameObject>());
        }
        return s_dictPool[key];
    }
}

/*
 * Creates scene objects from Resources with a simple pool: inactive children of the given parent
 * whose name equals the resource path are reactivated instead of cloned. Loaded prefabs are cached
 * in a static dictionary shared by every caller. DestroyToPools returns an object by deactivating
 * it, at once or after a delay through DelayDestroyToPools, which leaves it ready for the next
 * Instantiate under the same parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectProp : MonoBehaviour
{
    /// <summary>
    /// Keyed by resource path; only successful loads are stored, so a missing path is looked up
    /// again on every call.
    /// </summary>
    private static Dictionary<string, Object> s_ObjectDictionary = new Dictionary<string, Object>();

    public string id;

    private RectTransform m_RectTransform;
    public RectTransform rectTransform
    {
        get
        {
            if (m_RectTransform == null)
            {
                m_RectTransform = GetComponent<RectTransform>();
            }
            return m_RectTransform;
        }
    }

    /// <summary>
    /// 对象池物体预置物
    /// </summary>
    public static GameObject poolsBox;
    
    /// <summary>
    /// These overloads place the object at the origin with no rotation; with no parent, pooling is
    /// skipped.
    /// </summary>
    public static GameObject Instantiate(string name, string layer = "")
    {
        return Instantiate(name, Vector3.zero, Quaternion.identity, null, layer);
    }

    public static GameObject Instantiate(string name, Transform parent, string layer = "")
    {
        return Instantiate(name, Vector3.zero, Quaternion.identity, parent, layer);
    }

    public static GameObject Instantiate(string name, Vector3 position, Quaternion rotation, Transform parent, string layer = "")
    {
        //缓冲对象池
        GameObject obj = null;

        if(parent == null)
        {
            // With no parent there is no pool, so a new object is made each time.
            obj = Instantiate(LoadObject(name), position, rotation, parent) as GameObject;
            return obj;
        }

        // Takes the first inactive child named after the path. Example: under a parent holding an
        // active and an inactive copy, the inactive one is reused and moved to position.
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                if (!child.gameObject.activeSelf)
                {
                    obj = child.gameObject;
                    break;
                }
            }
        }
        //从对象池里拿出来显示

        if (obj == null)
        {
            var origin = LoadObject(name);
            if (origin == null)
            {
                throw new System.ArgumentNullException("GameObject.Instantiate:" + name);
            }
            obj = Instantiate(origin, position, rotation, parent) as GameObject;
            // Unity names a clone with a (Clone) suffix; renaming it to the path is what lets the
            // lookup above find it once it is deactivated.
            obj.name = name;
        }
        else
        {
            obj.SetActive(true);
            obj.transform.position = position;
            obj.transform.rotation = rotation;
        }

        // An empty layer keeps the layer the new or reused object already has.
        if(layer != "")
        {
            obj.layer = LayerMask.NameToLayer(layer);
        }

        return obj;
    }

    /// <summary>
    /// 销毁对象池内存回收资源
    /// </summary>
    /// <param name="value"></param>
    public static void DestroyToPools(GameObject value, float time = 0)
    {
        if (value == null)
        {
            throw new System.ArgumentNullException("value");
        }

        // Exactly 0 deactivates now; any other value goes through the delayed helper.
        if (time == 0)
        {
            value.SetActive(false);
        }
        else
        {
            value.AddComponent<DelayDestroyToPools>().DO(time);
        }
    }

    /// <summary>
    /// 加载对象
    /// <paramref name="id"/>对象ID
    /// </summary>
    public static Object LoadObject(string value)
    {
        // A null path gives a new empty Object, not a loaded asset.
        if (value == null)
        {
            return new Object();
        }

        Object obj;
        if (s_ObjectDictionary.ContainsKey(value))
        {
            obj = s_ObjectDictionary[value];
        }
        else
        {
            obj = Resources.Load(value);
            if (obj == null)
            {
                return null;
            }
            s_ObjectDictionary.Add(value, obj);
        }
        return obj;
    }
}

internal class DelayDestroyToPools : MonoBehaviour
{
    /// <summary>
    /// DestroyHandle is invoked by its name after time seconds.
    /// </summary>
    public void DO(float time)
    {
        Invoke("DestroyHandle", time);
    }

    private void DestroyHandle()
    {
        gameObject.SetActive(false);
        // Removes only this helper, so each delayed return adds a fresh one and the object stays
        // poolable.
        Destroy(this);
    }
}

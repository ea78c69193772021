/*
 * Base for lazily created singletons: the first read of Instance makes a GameObject named after T,
 * keeps it across scene loads and adds T to it; later reads return that component.
 */
using UnityEngine;

/// <summary>
/// 单例基类：第一次取 Instance 时创建一个常驻的物体并挂上该组件
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;
    public static T Instance
    {
        get
        {
            // Unity's == reports a destroyed component as null, so a destroyed instance is created
            // again on the next read.
            if (instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<T>();
            }
            return instance;
        }
    }
}

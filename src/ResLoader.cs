using System;
using System.Collections.Generic;
using UnityEngine;

public class ResLoader : IDisposable
{
    Dictionary<string, UnityEngine.Object> CacheResource = new Dictionary<string, UnityEngine.Object>();

    /// <summary>
    /// Loads through Resources.Load once per path and keeps it, so Dispose destroys it.
    /// </summary>
    public T LoadRes<T>(string path) where T : UnityEngine.Object
    {
        if (!CacheResource.ContainsKey(path))
        {
            CacheResource.Add(path, Resources.Load<T>(path));
        }
        return CacheResource[path] as T;
    }

    //释放
    public void Dispose()
    {
        // Destroys every cached object and then drops the cache, so an instance is not used after
        // disposal.
        foreach (var item in CacheResource)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        CacheResource = null;
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

public class ResLoader : IDisposable
{
    Dictionary<string, UnityEngine.Object> CacheResource = new Dictionary<string, UnityEngine.Object>();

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

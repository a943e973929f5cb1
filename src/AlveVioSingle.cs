/*
 * Gives each subclass a static Get that searches the scene, inactive objects included, on every
 * access, creating a scene-persistent GameObject named after T only when none exists.
 */
using System;
using UnityEngine;

public abstract class AlveVioSingle<T> : MonoBehaviour where T : Component
{
    private static T _ins;
    public static T Get
    {
        get
        {
            _ins = FindObjectOfType<T>(true);
           
            if ((UnityEngine.Object)_ins == null)
            {
                GameObject obj = new GameObject();
                obj.name = typeof(T).Name;
                _ins = obj.AddComponent<T>();
                DontDestroyOnLoad(obj);
            }
            return _ins;
        }
    }
}

/*
 * Static event bus keyed by the event's type. One private instance holds a dictionary from each
 * type to a Registerations<T> whose multicast delegate collects handlers. Register adds a handler
 * and creates the entry on first use, UnRegisterEvent removes it, and SendEvent calls every
 * handler synchronously, in registration order, with a new T or the given value. Clear disposes
 * every entry and empties the dictionary, so later registrations start fresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TypeEventSystem
{
    public interface IRegisterations
    {
        void Dispose();
    }

    private class Registerations<T> : IRegisterations, IDisposable
    {
        public void Dispose()
        {
            OnReceives = null;
        }
        /// <summary>
        /// Starts with an empty handler, so sending never invokes a null delegate even after every
        /// real handler is removed.
        /// </summary>
        public Action<T> OnReceives = obj => { };
    }
    Dictionary<Type, IRegisterations> mTypeEventDict = new Dictionary<Type, IRegisterations>();

    /// <summary>
    /// 注册监听
    /// </summary>
    /// <typeparam name="T">监听类型</typeparam>
    /// <param name="onReceive">监听委托</param>
    public static void Register<T>(Action<T> onReceive)
    {
        var type = typeof(T);

        IRegisterations ir = null;

        // The key is the exact compile-time T: with a handler registered for a base type,
        // SendEvent of a derived instance infers the derived type and finds no entry.
        if (mTypeEvent.mTypeEventDict.TryGetValue(type, out ir))
        {
            (ir as Registerations<T>).OnReceives += onReceive;
        }
        else
        {
            var registerations = new Registerations<T>();
            // Registering the same handler twice makes it run twice per send; each UnRegisterEvent
            // removes one copy.
            registerations.OnReceives += onReceive;
            mTypeEvent.mTypeEventDict.Add(type, registerations);
        }
    }

    /// <summary>
    /// 卸载连接
    /// </summary>
    /// <typeparam name="T">监听类型</typeparam>
    /// <param name="onReceive">监听委托</param>
    public static void UnRegisterEvent<T>(Action<T> onReceive)
    {
        var type = typeof(T);

        IRegisterations ir = null;
        if (mTypeEvent.mTypeEventDict.TryGetValue(type, out ir))
        {
            (ir as Registerations<T>).OnReceives -= onReceive;
        }
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <typeparam name="T">发送类型</typeparam>
    public static void SendEvent<T>() where T : new()
    {
        var type = typeof(T);

        IRegisterations ir = null;

        if (mTypeEvent.mTypeEventDict.TryGetValue(type, out ir))
        {
            (ir as Registerations<T>).OnReceives(new T());
        }
    }

    /// <summary>
    /// 发送事件
    /// </summary>
    /// <typeparam name="T">发送类型</typeparam>
    /// <param name="e">参数</param>
    public static void SendEvent<T>(T e) where T : new()
    {
        var type = typeof(T);

        IRegisterations ir = null;

        if (mTypeEvent.mTypeEventDict.TryGetValue(type, out ir))
        {
            (ir as Registerations<T>).OnReceives(e);
        }
    }

    public static void Clear()
    {

        foreach (var item in mTypeEvent.mTypeEventDict)
        {
            item.Value.Dispose();
        }
        mTypeEvent.mTypeEventDict.Clear();

    }
    /// <summary>
    /// Every static method goes through this single instance's dictionary.
    /// </summary>
    static TypeEventSystem mTypeEvent = new TypeEventSystem();
}

/*
 * Lazily creates one T with new T() on the first Get and returns it afterwards.
 */
using UnityEngine;

public class ClassSingle<T> where T : new()
{
    private static T _get;
    public static T Get
    {
        get
        {
            if (_get == null)
            {
                _get = new T();
            }
            return _get;
        }
    }
}

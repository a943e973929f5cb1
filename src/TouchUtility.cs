/*
 * Wraps Unity's touch count and touch lookup in static members, alongside a public Enabled flag.
 */
using UnityEngine;

public static class TouchUtility
{
    public static bool Enabled = true;

    public static int TouchCount
    {
        get { return Input.touchCount; }
    }

    public static Touch GetTouch(int index)
    {
        return Input.GetTouch(index);
    }
}

/*
 * Spikes that, while switched on, kill what touches them and rise 0.06 units over half a second
 * when the on signal comes; while OnOrOff is false both entry points return at once.
 */
using DG.Tweening;
using UnityEngine;

public class SunkensComponent : OnOrOffComponentBase
{
    public override void InfluenceEnter(ComponentBase collision)
    {
        if (OnOrOff == false)
        {
            return;
        }
        Debug.Log("ci");
        // A target that is not IDeath makes the cast yield null, so the call throws and the catch
        // disposes the target instead.
        try
        {
            (collision as IDeath).Death();
        }
        catch (System.Exception)
        {
            collision.Dispose();
        }
    }
    protected override void SwitchEvent(bool onoroff)
    {
        if (OnOrOff == false)
        {
            return;
        }
        base.SwitchEvent(onoroff);
        if (onoroff)
        {
            transform.DOMoveY(transform.position.y + 0.06f, 0.5f);
        }
    }
    public override void Dispose()
    {
        // Disposing destroys the whole spike object.
        Destroy(gameObject);
    }
}

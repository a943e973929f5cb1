using DG.Tweening;
using UnityEngine;

public class RotationDoorComponent : OnOrOffComponentBase
{
    public float EndRotation;
    protected override void SwitchEvent(bool onoroff)
    {
        if (onoroff)
        {
            // Only the "on" signal turns the door; an "off" signal leaves it where it is. The
            // tween runs for one second at a constant rate and turns the door about z alone.
            gameObject.transform.DORotate(new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, EndRotation), 1).SetEase(Ease.Linear);
        }
    }
}

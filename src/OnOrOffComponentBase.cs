using UnityEngine;

/// <summary>
/// A piece that a switch turns on or off. It is on by default, so a piece with no switch works.
/// </summary>
public class OnOrOffComponentBase : ComponentBase, IHaveSwitch
{
    [SerializeField]
    private bool onOrOff = true;

    public bool OnOrOff
    {
        get => onOrOff;
        set
        {
            onOrOff = value;
            SwitchEvent(value);
        }
    }

    protected virtual void SwitchEvent(bool onoroff)
    {
    }
}

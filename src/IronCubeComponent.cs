/*
 * Block whose Dispose does nothing, so disposing it leaves it in the scene.
 */
using UnityEngine;

public class IronCubeComponent : ComponentBase
{
    public override void Dispose()
    {
    }
}

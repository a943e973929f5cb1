using Lean.Pool;
using UnityEngine;

public class WoodComponent : ComponentBase
{
    /// <summary>
    /// Spawns four chunks from the pool, at the prefab's default position, and leaves the wood
    /// object itself in place.
    /// </summary>
    public override void Dispose()
    {
        for (int i = 0; i < 4; i++)
        {
            var wood = LeanPool.Spawn(Resources.Load<GameObject>("木头碎块1"));
        }
    }
}

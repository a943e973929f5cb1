using Lean.Pool;
using UnityEngine;

public class WoodComponent : ComponentBase
{
    /// <summary>
    /// Spawns four chunks from the pool where the wood is, and removes the wood object itself.
    /// </summary>
    public override void Dispose()
    {
        for (int i = 0; i < 4; i++)
        {
            var wood = LeanPool.Spawn(Resources.Load<GameObject>("木头碎块1"), transform.position, Quaternion.identity);
        }
        Destroy(gameObject);
    }
}

using UnityEngine;

/// <summary>
/// 可破坏的地形; GameLevelController finds it in the level.
/// </summary>
public class DestructibleTerrain : MonoBehaviour
{
}

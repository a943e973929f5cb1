using UnityEngine;

/// <summary>
/// 运行时圆形裁剪; GameLevelController holds it.
/// </summary>
public class RuntimeCircleClipper : MonoBehaviour
{
}

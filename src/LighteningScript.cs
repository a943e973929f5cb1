using UnityEngine;

/// <summary>
/// 闪电特效, shown on the electrode's positive pole while the circuit is closed.
/// </summary>
public class LighteningScript : MonoBehaviour
{
}

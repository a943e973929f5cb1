/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using Sirenix.OdinInspector;

public class LevelHitConfigTool : MonoBehaviour
{
}

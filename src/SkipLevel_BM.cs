using UnityEngine;

/// <summary>
/// The skip-level page of the play scene; GameController only holds it.
/// </summary>
public class SkipLevel_BM : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// The player's first-person controller. The level scripts only switch it on and off through
/// enabled, to take control from the player while a dialog shows.
/// </summary>
public class MSPFps : MonoBehaviour
{
}

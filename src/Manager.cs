using UnityEngine;

/// <summary>
/// Base of the game's managers (SDKManager, UserInput, mtNetWorkManager, ThreadManager), which
/// GameManager adds to its own GameObject.
/// </summary>
public class Manager : MonoBehaviour
{
}

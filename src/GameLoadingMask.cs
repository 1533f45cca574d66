using UnityEngine;

/// <summary>
/// The game scene's loading mask (UIManagerGame.LoadingMask); the timeout is the base's.
/// </summary>
public class GameLoadingMask : BasicLoadingMask
{
}

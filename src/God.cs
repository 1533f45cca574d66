/*
 * Keeps its GameObject alive when a new scene is loaded.
 */
using UnityEngine;

public class God : MonoBehaviour
{
    public God()
    {
    }

    /// <summary>
    /// DontDestroyOnLoad exempts this object from the cleanup Unity does on a scene change.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}

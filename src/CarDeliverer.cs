/*
 * Survives scene loads unless it wakes while the scene named GameScene is loaded.
 */
using UnityEngine;

public class CarDeliverer : MonoBehaviour
{
    void Awake()
    {
        if (Application.loadedLevelName != "GameScene")
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}

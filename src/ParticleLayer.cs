using UnityEngine;

public class ParticleLayer : MonoBehaviour
{
	void Start ()
    {
		foreach(ParticleSystem a in GetComponentsInChildren<ParticleSystem>())
        {
			// Order 7 draws child particles above lower-ordered sprites in their sorting layer.
			a.renderer.sortingOrder = 7;
		}
	}
}

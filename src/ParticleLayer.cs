/*
 * Sets every child particle system to sorting order 7, once, on Start.
 */
using UnityEngine;

public class ParticleLayer : MonoBehaviour
{
	void Start ()
    {
		foreach(ParticleSystem particles in GetComponentsInChildren<ParticleSystem>())
        {
			particles.renderer.sortingOrder = 7;
		}
	}
}

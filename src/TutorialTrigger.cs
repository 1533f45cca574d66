/*
 * Terrain object whose 2D trigger fires once, when a collider tagged as a tire, the body or the
 * head enters, and starts the TutorialManager step chosen by Arrows.
 */
using UnityEngine;

public class TutorialTrigger :TerrainObject
{
	public Enums.TutorialArrows Arrows;
	/// <summary>
	/// Latch so each trigger acts only once; nothing here resets it.
	/// </summary>
	bool trigged;

	void OnTriggerEnter2D(Collider2D other) {
		if(!trigged){
			if(other.CompareTag("front_tire") || other.CompareTag("rear_tire") || other.CompareTag("Body") || other.CompareTag("Head"))
			{
				trigged = true;
				// The slide coroutines run on this trigger's own component, so they stop if its
				// GameObject is deactivated or destroyed.
				switch(Arrows){
				
				case Enums.TutorialArrows.ShowBrake:
					StartCoroutine(TutorialManager.instance.SlideBrakePedalCoroutine());
					break;
				case Enums.TutorialArrows.BrakeSpin:
					TutorialManager.instance.ShowBrakeSpin();
					break;
				case Enums.TutorialArrows.GasSpin:
					TutorialManager.instance.ShowGasSpin();
					break;
				case Enums.TutorialArrows.ShowBoost:
					StartCoroutine(TutorialManager.instance.SlideBoostPedalCoroutine());
					break;
				case Enums.TutorialArrows.CoinTrigger:
					// This case only restores normal time speed.
					TutorialManager.instance.NormalTime();
					break;
				case Enums.TutorialArrows.ShowSpring:
					StartCoroutine(TutorialManager.instance.SlideSpringCoroutine());
					break;
				default:
					break;
				}
			}
		}
	}

	void Reset()
	{
	}
}

/*
 * A Button that carries an episode, sent to the endless preview handler on an "endless_button"
 * click.
 */
using UnityEngine;

public class EndlessButton : Button {

	public Enums.Episode Episode;

}

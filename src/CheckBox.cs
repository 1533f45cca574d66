/*
 * Shows a checked or unchecked box by switching between two sprite objects; Toggle flips each
 * one's active state, IsChecked sets both explicitly.
 */
using UnityEngine;

public class CheckBox : MonoBehaviour
{
    public GameObject UncheckedBoxSprite;
    public GameObject CheckedBoxSprite;

    private bool isChecked = false;

    public void Toggle()
    {
        // Each sprite is flipped on its own, so the two stay opposite only if they started
        // opposite.
        UncheckedBoxSprite.SetActive(!UncheckedBoxSprite.activeSelf);
        CheckedBoxSprite.SetActive(!CheckedBoxSprite.activeSelf);
    }

    public void IsChecked(bool value = true)
    {
        UncheckedBoxSprite.SetActive(!value);
        CheckedBoxSprite.SetActive(value);
    }
}

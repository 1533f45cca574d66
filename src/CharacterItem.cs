/*
 * Shop entry for the character at index CharacterCode in PlayerProgression.Characters; it copies
 * that character's name, description and price each time the object is enabled.
 */
using UnityEngine;
using FreakData;

public class CharacterItem : ShopItem
{
    public Enums.Character CharacterCode;

    public FreakData.Character Character;

    private void Awake()
    {
        // Awake runs before OnEnable, so Character is set before OnEnable reads it.
        Character = PlayerProgression.Characters[(byte)CharacterCode];
    }

    private void OnEnable()
    {
        Name = Character.Name;
        Description = Character.Description;
        Price = Character.BasePrice;
    }

    void Start()
    {
        if (!(Character is FreakData.Dude)) // Do not need to update on dude, it is updated in ShopDude.cs
        {
            RefreshItem();
        }
    }

    protected override void RefreshItem()
    {
        if (!(Character is FreakData.Dude) && Character.Bought) // Not override dude image
        {

        }
    }

    /// <summary>
    /// Unlike OnEnable, this leaves Price as it is.
    /// </summary>
    public void Retranslate()
    {
        Name = Character.Name;
        Description = Character.Description;
    }
}

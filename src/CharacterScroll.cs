/*
 * Drives a horizontal character picker and fills a details panel for the character at the selected
 * snap point. Init and OnEnable both run base.Init and then select the snap point for
 * GameInfo.CurrentCharacter's ID. OnEnable also configures and shows the scroll camera, which
 * OnDisable hides. When scrolling stops or the snap point is checked, a change from
 * currentSnapPoint triggers SetCharacterInfo, which reads GameInfo.CurrentCharacter for names,
 * skill, level, purchase state and upgrade prices. Snap points map to characters through a 1-based
 * number parsed from the parent object's name.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterScroll : HorizontalScroll<CharacterScroll>
{
    private BoxCollider2D DragArea;
    public GameObject ScrollCamera;
    public float ScrollCameraSize;
    public GameObject PointPrototype;
    public List<Sprite> CharacterIcons = new List<Sprite>();

    /// <summary>
    /// Snap point whose character was last shown; comparing against it keeps SetCharacterInfo from
    /// re-running while the selection is unchanged.
    /// </summary>
    private GameObject currentSnapPoint;

    public Transform levelProgressBar;
    public TextMesh LevelText, LevelExpText;
    public TextMesh UpgradeCreditPriceText, UpgradePremiumCreditPriceText;
    public Translatable BoughtOrUpgradedText;

    private FreakData.Character oldCharacter;

    private Color skillTextColor = new Color(0.32156864f, 0.22745098f, 0.16078432f);

    public override void Init()
    {
        base.Init();
        // IDs past the end are clamped to the last snap point: with 5 snap points, ID 7 selects
        // snapPoints[4].
        if ((int)GameInfo.CurrentCharacter.ID >= snapPoints.Count)
            closestSnapPoint = snapPoints[snapPoints.Count - 1];
        else
            closestSnapPoint = snapPoints[(int)GameInfo.CurrentCharacter.ID];
    }

    public void OnEnable()
    {
        // Calls the base Init rather than the override, and repeats the snap point choice only
        // when base.Init has produced a list.
        base.Init();
        if (snapPoints != null)
        {
            if ((int)GameInfo.CurrentCharacter.ID >= snapPoints.Count)
                closestSnapPoint = snapPoints[snapPoints.Count - 1];
            else
                closestSnapPoint = snapPoints[(int)GameInfo.CurrentCharacter.ID];
        }
        // Recorded on each enable as the character that was current when the picker opened.
        GameInfo.previousCharacter = GameInfo.CurrentCharacter;

        // This child collider is handed to the scroll camera as its drag area and also supplies
        // the camera's position.
        DragArea = transform.FindChild("Bunding Box").GetComponent<BoxCollider2D>();

        ScrollCamera.SetActive(true);
        ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
        ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;
        ScrollCamera.transform.position = transform.FindChild("Bunding Box").position;
    }

    void OnDisable()
    {
        // A destroyed camera compares equal to null in Unity, so this check also covers teardown
        // order.
        if(ScrollCamera!=null)
            ScrollCamera.SetActive(false);
    }

    public override void GetCurrentObject(GameObject retVal)
    {
        // The parsed number is 1-based: a parent whose name yields 3 selects Characters[2].
        int index = BellariaUtils.ParseNumber(retVal.transform.parent.gameObject.name);
        GameInfo.CurrentCharacter = PlayerProgression.Characters[index-1];
    }

    public void SetSnapPoint(FreakData.Character character)
    {
        mode = ScrollMode.Button;
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }

        // Indexes by ID without the clamp used in Init, so the ID must be below snapPoints.Count.
        closestSnapPoint = snapPoints[(int)character.ID];
    }

    public override void OnStopMoving()
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }

        int index = BellariaUtils.ParseNumber(closestSnapPoint.transform.parent.gameObject.name);

        if (currentSnapPoint != closestSnapPoint)
        {
            SetCharacterInfo(index - 1);
        }

        currentSnapPoint = closestSnapPoint;

    }

    public override void CheckCurrentSnapPoint()
    {
        if (closestSnapPoint == null)
        {
            closestSnapPoint = GetClosestSnapPoint();
        }

        int index = BellariaUtils.ParseNumber(closestSnapPoint.transform.parent.gameObject.name);

        if (currentSnapPoint != closestSnapPoint)
        {
            SetCharacterInfo(index - 1);
        }

        currentSnapPoint = closestSnapPoint;
    }

    public void SetCharacterInfo(int index)
    {
        // Text, prices and purchase state come from GameInfo.CurrentCharacter; the index argument
        // only picks the icon from CharacterIcons.
        FreakData.Character character = GameInfo.CurrentCharacter;
        transform.FindChild("Character Info/Character Name Text").GetComponent<Translatable>().SetText(character.NameLanguageKey, string.Empty, false);
        transform.FindChild("Character Info/Character Description Text").GetComponent<Translatable>().SetText(character.DescriptionLanguageKey, string.Empty, false);

        // Characters below skill level 1 show the level-1 skill name and description in gray;
        // otherwise the description key has the level appended, so level 2 reads the key followed
        // by "2".
        if (character.CurrentSkillLevel >= 1)
        {
            transform.FindChild("Character Info/Character Skill Name Text").GetComponent<Translatable>().SetText(character.CharacterSkillNameLanguageKye, "LV" + character.CurrentSkillLevel, false);
            transform.FindChild("Character Info/Character Skill Name Text").GetComponent<TextMesh>().color = skillTextColor;
            transform.FindChild("Character Info/Character Skill Description Text").GetComponent<Translatable>().SetText(character.CharacterSkillDescriptionLanguageKey + character.CurrentSkillLevel, string.Empty, false);
            transform.FindChild("Character Info/Character Skill Description Text").GetComponent<TextMesh>().color = skillTextColor;
        }
        else
        {
            transform.FindChild("Character Info/Character Skill Name Text").GetComponent<Translatable>().SetText(character.CharacterSkillNameLanguageKye, "LV1", false);
            transform.FindChild("Character Info/Character Skill Name Text").GetComponent<TextMesh>().color = Color.gray;
            transform.FindChild("Character Info/Character Skill Description Text").GetComponent<Translatable>().SetText(character.CharacterSkillDescriptionLanguageKey + "1", string.Empty, false);
            transform.FindChild("Character Info/Character Skill Description Text").GetComponent<TextMesh>().color = Color.gray;
        }

        transform.FindChild("Character Info/Character Icon").GetComponent<SpriteRenderer>().sprite = CharacterIcons[index];
        if (GameInfo.CurrentCharacter.Bought)
        {
            transform.FindChild("Character Info/Choose Button/Bought").gameObject.SetActive(true);
            transform.FindChild("Character Info/Choose Button/Not Bought").gameObject.SetActive(false);
        }
        else
        {
            transform.FindChild("Character Info/Choose Button/Bought").gameObject.SetActive(false);
            transform.FindChild("Character Info/Choose Button/Not Bought").gameObject.SetActive(true);
            transform.FindChild("Character Info/Choose Button/Not Bought/button_text").GetComponent<TextMesh>().text = GameInfo.CurrentCharacter.BasePrice.ToString();
        }


        // Bar width is 0.66 times the share of experience toward the next level, read from
        // ExpForUpgrade[CurrentLevel - 1], so CurrentLevel must be at least 1; with 50 of 200 the
        // x scale is 0.25 * 0.66 = 0.165. Mathf.Lerp clamps the fraction to 0..1.
        levelProgressBar.localScale = new Vector3(Mathf.Lerp(0f, 0.66f, (float)character.CurrentExp / (float)character.ExpForUpgrade[character.CurrentLevel-1]), levelProgressBar.localScale.y, levelProgressBar.localScale.z);
        LevelText.text = character.CurrentLevel.ToString();
        LevelExpText.text = character.CurrentExp + "/" + character.ExpForUpgrade[character.CurrentLevel - 1];

        // Max level is tested before Bought, so a maxed character shows the upgraded message
        // whatever its purchase state.
        if (character.CurrentLevel >= character.MaxLevel)
        {
            UpgradePremiumCreditPriceText.transform.parent.gameObject.SetActive(false);
            UpgradeCreditPriceText.transform.parent.gameObject.SetActive(false);
            BoughtOrUpgradedText.gameObject.SetActive(true);
            BoughtOrUpgradedText.Key = "UI.CharacterUpgraded";
            BoughtOrUpgradedText.SetText(Translatable.GetTranslation("UI.CharacterUpgraded", false), false);
        }
        else if(!character.Bought)
        {
            UpgradePremiumCreditPriceText.transform.parent.gameObject.SetActive(false);
            UpgradeCreditPriceText.transform.parent.gameObject.SetActive(false);
            BoughtOrUpgradedText.gameObject.SetActive(true);
            BoughtOrUpgradedText.Key = "UI.CharacterNotBought";
            BoughtOrUpgradedText.SetText(Translatable.GetTranslation("UI.CharacterNotBought", false), false);
        }
        else
        {
            BoughtOrUpgradedText.gameObject.SetActive(false);
            UpgradePremiumCreditPriceText.transform.parent.gameObject.SetActive(true);
            UpgradeCreditPriceText.transform.parent.gameObject.SetActive(true);
            // Character ID 0 at level 1 shows a free upgrade; others cost 4 credits per missing
            // experience point, so 50 of 200 gives (200 - 50) * 4 = 600.
            if ((int)character.ID == 0 && character.CurrentLevel == 1)
                UpgradeCreditPriceText.text = "0";
            else
                UpgradeCreditPriceText.text = ((character.ExpForUpgrade[character.CurrentLevel - 1] - character.CurrentExp) * 4).ToString();

            // The premium price is fixed at 100 whatever the level.
            UpgradePremiumCreditPriceText.text = (100).ToString();
        }
    }
}

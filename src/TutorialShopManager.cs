/*
 * Adds shop-specific locks around the generic BaseTutorialManager flow. ShowTutorial freezes the
 * garage car scroll, the tab 3 list scroll and every item button before starting the base
 * tutorial. When currentTutorialIndex reaches sliderIndex the list may scroll again, and Update
 * waits for it to be dragged past 7.5, clamps it, locks it and advances. TutorialEnd undoes the
 * locks and refreshes the items.
 */
using UnityEngine;

public class TutorialShopManager:BaseTutorialManager<TutorialShopManager>
{
	public Transform sliderFinger;
	private VerticalScroll Tab3Content;
	private Transform Target;
	private Button[] buttons;
	/// <summary>
	/// Tutorial step at which the player must drag the list.
	/// </summary>
	public int sliderIndex = 7;

	public override void ShowTutorial ()
	{
		UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().scrollable = false;
		Tab3Content = UIManagerMenu.instance.TuningTabContainer.transform.FindChild("Tab 3 Content").GetComponent<VerticalScroll>();
		Tab3Content.scrollDisable = true;
		Target = Tab3Content.Target;
		buttons = new Button[Target.childCount];
		for(int i = 0; i < Target.childCount; i++){
			Button btn = Target.GetChild(i).GetComponent<Button>();
			btn.Scrollable = false;
			buttons[i] = btn;
		}
		base.ShowTutorial ();
	}

	public override void ChangeState ()
	{
		base.ChangeState ();
		if (currentTutorialIndex == sliderIndex) {
			Tab3Content.scrollDisable = false;
		}
	}

	protected override void Update ()
	{
		if (currentTutorialIndex == sliderIndex) {
			// A drag to 8.2, for example, is pulled back to 7.5 before the next step runs.
			if(Target.localPosition.y > 7.5f){
				Tab3Content.scrollDisable = true;
				Target.localPosition = new Vector2 (Target.localPosition.x, 7.5f);
				ChangeState();
			}
			// The hint finger climbs 0.05 units per frame until y reaches 5, then jumps back to
			// its start, looping.
			if(sliderFinger.localPosition.y < 5.0f){
				sliderFinger.Translate(Vector3.up*0.05f);
			}else{
				sliderFinger.localPosition = new Vector3(-1.4f,0.3f,-0.1f);
			}
		}
	}

	/// <summary>
	/// Relies on ShowTutorial having set Tab3Content and buttons.
	/// </summary>
	public override void TutorialEnd ()
	{
		PlayerProgression.ShopTutorialCompleted = true;
		UIManagerMenu.instance.GaragePanel.GetComponent<CarScroll>().scrollable = true;
		Tab3Content.scrollDisable = false;
		Tab3Content.GetComponent<BoxCollider2D>().enabled = true;
		foreach (Button btn in buttons) {
			btn.Scrollable = true;
			btn.GetComponent<FreakShopItem>().Refresh();
		}
		base.TutorialEnd ();
	}
}

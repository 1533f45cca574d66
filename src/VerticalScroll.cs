/*
 * Scrolls Target vertically by touch drag inside a scroll camera's view. OnMouseDown sets
 * MenuEvents' shared drag flag and world-point baseline. While dragging, Update moves Target by
 * the touch's world y change each frame; after release, the last step coasts and decays. Snap
 * points bound the list: Start places the top snap from the child count, and past either snap
 * Target eases back. Enabling activates and positions ScrollCamera; disabling hides it.
 */
using UnityEngine;
using PelvoNia;

public class VerticalScroll : MonoBehaviour {

	public GameObject ScrollCamera;
	public Transform Target;
	public float ScrollCameraSize;
	public float offSet;

	private float translation;
	private Vector3 velocity;
	
	protected BoxCollider2D DragArea;
	protected Transform TopSnap;
	protected Transform BottomSnap;
    public bool scrollDisable;
	
	private void Update()
	{
		if ((MenuEvents.IsScrolling && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved) ||
		    (MenuEvents.IsVerticalScrolling && Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Moved))
		{
			Vector2 touchPosition = Input.GetTouch(0).position;
            // When scrolling is disabled, the touch is ignored and the baseline is not advanced.
            if (scrollDisable)
            {
                return;
            }

			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(touchPosition);
			// This frame's world y step, kept so the list keeps coasting with it after release.
			translation =  MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y; 
			Target.Translate(Vector2.up * translation);
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		}
		else
		{
			// Coasting shrinks the step toward zero by deltaTime each frame and stops at 0.1. For
			// example, a step of 0.5 at 60 fps lasts about 24 frames.
			if (Mathf.Abs(translation) > 0.1f)
			{
				if (translation < 0)
				{
					translation += Time.deltaTime;
				}
				else if (translation > 0) {
					translation -= Time.deltaTime;
				}
                Target.Translate(Vector2.up*translation);
			}
			
			// Past either snap point the coast is cancelled and SmoothDamp pulls the list back;
			// velocity only carries SmoothDamp's state between frames.
			if (Target.position.y > TopSnap.position.y)
			{
				translation = 0;
                Target.position = Vector3.SmoothDamp(Target.position, TopSnap.position, ref velocity, 0.2f);
			}
			else if (Target.position.y < BottomSnap.position.y)
			{
				translation = 0;
                Target.position = Vector3.SmoothDamp(Target.position, BottomSnap.position, ref velocity, 0.2f);
			}
		}
	}

	private void OnMouseDown()
	{
		MenuEvents.IsVerticalScrolling = true;

		Vector2 mousePosition = Input.mousePosition;
		// Sets the baseline so the first dragged frame moves from the press point rather than a
		// stale one.
		MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(mousePosition);
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}

	private void OnMouseUp()
	{
		MenuEvents.IsVerticalScrolling = false;
	}

	protected virtual void Start()
	{
		refreshTopSnapPoint(Target.childCount);
	}

	private void OnEnable()
	{
		refreshScrollview();
	}

	public void refreshTopSnapPoint(int count)
	{
		if (TopSnap == null)
		{
			TopSnap = transform.FindChild("Top Snap Point");
		}
		if (BottomSnap == null)
		{
			BottomSnap = transform.FindChild("Bottom Snap Point");
		}
		if (DragArea == null)
		{
			DragArea = transform.FindChild ("Drag Area").GetComponent<BoxCollider2D> ();
		}
		
		// TopSnap y = bottom y + count * offSet - drag area height, so the top bound grows with
		// content. For example, 0 + 10 * 1.5 - 6 = 9, while 2 items give -3, which is clamped to
		// the bottom so a short list snaps back there.
		TopSnap.localPosition = new Vector3(0, BottomSnap.localPosition.y + (count * offSet) - DragArea.size.y );
		if (TopSnap.localPosition.y < BottomSnap.localPosition.y)
		{
			TopSnap.localPosition = BottomSnap.localPosition;
		}

	}

	public void refreshScrollview()
	{
		if (DragArea == null)
		{
			DragArea = transform.FindChild ("Drag Area").GetComponent<BoxCollider2D> ();
		}
		
		ScrollCamera.SetActive(true);
		ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(DragArea);
		ScrollCamera.GetComponent<Camera>().orthographicSize = ScrollCameraSize;

		// The camera position is chosen by this object's name; an unlisted name leaves the camera
		// where it was.
		switch(gameObject.name)
		{
		case "Achievements Container":
			ScrollCamera.transform.position = new Vector3(0, 0.05f, 0);
			break;
		case "Tab 3 Content":
			ScrollCamera.transform.position = new Vector3(-3, -0.51f, 0);
			break;
		case "Content disturb ":
			ScrollCamera.transform.position = new Vector3(0, 1.56f, 0);
			break;
		case "Content vehicleParts":
			ScrollCamera.transform.position = new Vector3(0, 1.92f, 0);
			break;
		case "Quick Shop":
			ScrollCamera.transform.position = new Vector3(4.52f, -0.48f, 0);
			break;
		case "Notice Dialog":
			ScrollCamera.transform.position = Vector3.zero;
			break;
		}
	}

	private void OnDisable()
	{
		// Unity's null check also skips a camera that has been destroyed.
		if (ScrollCamera != null)
		{
			ScrollCamera.SetActive(false);
		}
	}
}

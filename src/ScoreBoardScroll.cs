/*
 * Scrolls the scoreboard container vertically by touch drag. OnMouseDown starts a drag and records
 * the touch's world position in shared MenuEvents fields, and Update moves the container by each
 * frame's y change. After release, the last step decays as momentum, and if the container ends up
 * past a snap point it eases back. Enabling turns on the scroll camera with the drag area's
 * collider; disabling turns it off.
 */
using UnityEngine;

public class ScoreBoardScroll : MonoBehaviour {

	public GameObject ScrollCamera;
	public GameObject ScrollContainer;
	public GameObject TopSnapPoint;
	public GameObject BottomSnapPoint;
	
    private float translation;
    private Vector3 velocity;
    private Vector3 velocity2;
	private Transform scoreBoardTransform;	
	private GameObject[] achievementButtons;

	void Start () 
	{
        scoreBoardTransform = ScrollContainer.transform;
	}

	void Update()
	{
        // While dragging, the container moves by the finger's world-space y change since the last
        // frame; a resting finger holds it still.
        if (MenuEvents.IsScrolling == true && Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary))
        {
            Vector2 touchPosition = Input.GetTouch(0).position;
            MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(touchPosition);
            translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;
            scoreBoardTransform.Translate(Vector2.up * translation);
            MenuEvents.OldMouseWP = MenuEvents.MouseWP;
        }
        else
        {
            // The last frame's step shrinks by deltaTime each frame and stops once within 0.1 of
            // zero. Example: a step of 0.5 at 60 fps loses about 0.017 per frame and coasts for
            // roughly 24 frames.
            if (Mathf.Abs(translation) > 0.1f)
            {
                if (translation < 0)
                {
                    translation += Time.deltaTime;
                }
                else if (translation > 0)
                {
                    translation -= Time.deltaTime;
                }
                scoreBoardTransform.Translate(Vector2.up * translation);
            }
            // Past either snap point the momentum is dropped and the container eases back, using a
            // separate SmoothDamp velocity for each edge.
            if (scoreBoardTransform.position.y > TopSnapPoint.transform.position.y)
            {
                translation = 0;
                scoreBoardTransform.position = Vector3.SmoothDamp(scoreBoardTransform.position, TopSnapPoint.transform.position, ref velocity, 0.2f);
            }
            else if (scoreBoardTransform.position.y < BottomSnapPoint.transform.position.y)
            {
                translation = 0;
                scoreBoardTransform.position = Vector3.SmoothDamp(scoreBoardTransform.position, BottomSnapPoint.transform.position, ref velocity2, 0.2f);
            }
        }

    }
	/// <summary>
	/// Seeding OldMouseWP with the press position makes the first drag step measure from the press
	/// rather than from an earlier drag.
	/// </summary>
	void OnMouseDown () 
	{
        MenuEvents.IsScrolling = true;
        Vector2 mousePosition = Input.mousePosition;
        MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(mousePosition);
        MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}

    void OnMouseUp()
    {
        MenuEvents.IsScrolling = false;
    }

    private void OnEnable()
    {
        ScrollCamera.SetActive(true);
        ScrollCamera.GetComponent<ScrollCamera>().SetDrawCollider(transform.FindChild("Drag Area").GetComponent<BoxCollider2D>(), new Vector3(ScrollContainer.transform.position.x, 0, 0));
        ScrollCamera.GetComponent<Camera>().orthographicSize = 3.5f;
    }

    private void OnDisable()
    {
        if (ScrollCamera != null)
        {
            ScrollCamera.SetActive(false);
        }
    }
}

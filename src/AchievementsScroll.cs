/*
 * Scrolls the achievements list vertically by touch drag, keeps some momentum after release and
 * eases the list back when it is pulled past either end. It shares MenuEvents.IsScrolling and the
 * mouse world points with Button. A press on a scrollable button that moves past that button's
 * threshold becomes a scroll here, and OnMouseUp or Button's Reset ends it.
 */
using UnityEngine;

public class AchievementsScroll : MonoBehaviour {

	public GameObject ScrollCamera;
	public GameObject ScrollContainer;
	public GameObject TopSnapPoint;
	public GameObject BottomSnapPoint;

	#region Controllable Variables

	private float translation;

	private Vector3 velocity;
	private Vector3 velocity2;

	#endregion

	#region Cached Variables

	private Transform achievementsTransform;

	private GameObject[] achievementButtons;

	#endregion

	#region MonoBehaviours

	void Start ()
	{
		achievementsTransform = ScrollContainer.transform;
	}
	
	void Update ()
	{
		// Only a moving or resting first touch holds the list; mouse movement does not drag it, but
		// OnMouseDown starts the scroll state.
		if (MenuEvents.IsScrolling && Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary)) {
			Vector2 mousePos = Input.GetTouch(0).position;
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint((Vector3)mousePos);
			// The delta is taken from the previous frame's point, not from the press point, so
			// each frame moves the list by the finger's latest step.
			translation = MenuEvents.MouseWP.y - MenuEvents.OldMouseWP.y;
			achievementsTransform.Translate(Vector2.up * translation);
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		} else {
			// After release the leftover step shrinks toward zero by deltaTime each frame and
			// stops below 0.1; a step of 0.5 lasts about 24 frames at 60 fps.
			if(Mathf.Abs(translation)>0.1f)
			{
				if(translation < 0f)
				{
					translation+=Time.deltaTime;
				}
				else if(translation > 0f)
				{
					translation-=Time.deltaTime;
				}
				achievementsTransform.Translate(Vector2.up * translation);
			}

			// Past the top or bottom limit, momentum is cancelled and the list eases back over
			// about 0.2 seconds; each end keeps its own SmoothDamp velocity.
			if (achievementsTransform.position.y > TopSnapPoint.transform.position.y) {
				translation = 0f;
				achievementsTransform.position = Vector3.SmoothDamp (achievementsTransform.position, TopSnapPoint.transform.position, ref velocity, 0.2f);
			} else if (achievementsTransform.position.y < BottomSnapPoint.transform.position.y) {
				translation = 0f;
				achievementsTransform.position = Vector3.SmoothDamp (achievementsTransform.position, BottomSnapPoint.transform.position, ref velocity2, 0.2f);
			}
		}
	}

	void OnMouseDown ()
	{
		MenuEvents.IsScrolling = true;
		Vector2 mousePos = (Vector2)Input.mousePosition;
		MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint ((Vector3)mousePos);
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
	}

	void OnMouseUp ()
	{
		MenuEvents.IsScrolling = false;
	}

	void OnEnable()
	{
		ScrollCamera.SetActive (true);
		ScrollCamera.GetComponent<ScrollCamera> ().SetDrawCollider (transform.FindChild ("Drag Area").GetComponent<BoxCollider2D>());
		ScrollCamera.GetComponent<Camera> ().orthographicSize = 3.5f;
	}

	void OnDisable()
	{
		// Skips the call when the camera reference is unset or the object is already destroyed.
		if (ScrollCamera != null) {
			ScrollCamera.SetActive (false);
		}
	}

	#endregion
}

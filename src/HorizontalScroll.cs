using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Menu list dragged sideways with one finger: it keeps some momentum after release, then eases the
/// chosen snap point (the child tagged "snap_point" of an entry) to the centre of the screen.
/// Credit_scroll_ingame is its in-game copy.
/// </summary>
public class HorizontalScroll<T> : MonoBehaviour where T : HorizontalScroll<T>
{
	public ScrollMode mode;

	public enum ScrollMode
	{
		Scroll,
		Button
	}

	public GameObject ScrollContainer;
	/// <summary>
	/// While false a drag does not move the list; an entry picked by a button still snaps in.
	/// </summary>
	public bool scrollable = true;
	protected List<GameObject> snapPoints;
	protected GameObject closestSnapPoint;
	protected float translation;
	protected Transform ScrollTransform;
	protected Vector3 velocity;
	protected Vector3 startPosition;
	/// <summary>
	/// Cleared by subclasses while they rebuild their entries; the list stands still meanwhile.
	/// </summary>
	protected bool init_end = true;

	private static T _instance;

	public static T instance
	{
		get
		{
			// Found lazily by scene search and cached until the object is destroyed.
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}

	protected virtual void Start()
	{
		ScrollTransform = ScrollContainer.transform;
		startPosition = ScrollTransform.position;
		Init();
	}

	/// <summary>
	/// Collects the snap point of every active entry of the container. Before Start there is no
	/// container transform yet, and snapPoints is left as it is.
	/// </summary>
	public virtual void Init()
	{
		// Button mode keeps the current snap target instead of picking the nearest one, until a
		// drag switches to Scroll.
		mode = ScrollMode.Button;
		if (ScrollTransform == null)
			return;

		snapPoints = new List<GameObject>();
		foreach (Transform entry in ScrollTransform)
		{
			if (!entry.gameObject.activeSelf)
				continue;
			foreach (Transform child in entry)
			{
				if (child.CompareTag("snap_point"))
					snapPoints.Add(child.gameObject);
			}
		}
	}

	protected virtual void Update()
	{
		if (!init_end || snapPoints == null || snapPoints.Count == 0)
			return;

		if (scrollable && (MenuEvents.IsScrolling || MenuEvents.IsHorizontalScrolling) &&
			Input.touchCount > 0 &&
			(Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Moved))
		{
			mode = ScrollMode.Scroll;
			// Translation is the finger's horizontal world-space movement since the last frame,
			// applied directly to the container.
			MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			translation = MenuEvents.MouseWP.x - MenuEvents.OldMouseWP.x;
			closestSnapPoint = null;
			ScrollTransform.Translate(Vector2.right * translation);
			MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		}
		else if (Mathf.Abs(translation) < 0.01f)
		{
			// Stopped: after a drag the nearest entry becomes the current one; after a button the
			// entry it picked is kept. Both run every frame, so subclasses refresh only on change.
			if (mode == ScrollMode.Scroll)
			{
				closestSnapPoint = GetClosestSnapPoint();
				GetCurrentObject(closestSnapPoint);
				OnStopMoving();
			}
			else
			{
				CheckCurrentSnapPoint();
			}

			if (closestSnapPoint == null)
				closestSnapPoint = GetClosestSnapPoint();

			// The target puts the snap point at the origin; only x is eased, 0.1 s smoothing.
			Vector3 newPos = Vector3.SmoothDamp(ScrollTransform.position, ScrollTransform.position - closestSnapPoint.transform.position, ref velocity, 0.1f);
			newPos.y = startPosition.y;
			newPos.z = startPosition.z;
			ScrollTransform.position = newPos;
		}
		else
		{
			// The fling decays toward zero by one unit per second of frame time.
			if (translation < 0.0f)
				translation += Time.deltaTime;
			else
				translation -= Time.deltaTime;

			// stop spring when object is off limits
			if (snapPoints[0].transform.position.x > 0 || snapPoints[snapPoints.Count - 1].transform.position.x < 0)
				translation = 0f;

			ScrollTransform.Translate(Vector2.right * translation);
		}
	}

	protected void OnMouseDown()
	{
		// The starting pointer point is stored so the first drag frame moves by zero rather than
		// jumping.
		MenuEvents.IsHorizontalScrolling = true;
		MenuEvents.MouseWP = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		MenuEvents.OldMouseWP = MenuEvents.MouseWP;
		closestSnapPoint = null;
	}

	protected void OnMouseUp()
	{
		MenuEvents.IsHorizontalScrolling = false;
		closestSnapPoint = null;
	}

	/// <summary>
	/// Called with the snap point a drag stopped on, so the subclass can make its entry current.
	/// </summary>
	public virtual void GetCurrentObject(GameObject retVal)
	{
	}

	/// <summary>
	/// Called every frame while the list rests after a drag.
	/// </summary>
	public virtual void OnStopMoving()
	{
	}

	/// <summary>
	/// Called every frame while the list rests on an entry picked by a button.
	/// </summary>
	public virtual void CheckCurrentSnapPoint()
	{
	}

	protected GameObject GetClosestSnapPoint()
	{
		GameObject result = null;
		float min = Mathf.Infinity;
		foreach (var snapPoint in snapPoints)
		{
			// Distance is measured from the world origin, the same point the snap easing aims for;
			// an empty list returns null.
			float distance = Vector2.Distance(snapPoint.transform.position, Vector2.zero);
			if (distance < min)
			{
				min = distance;
				result = snapPoint;
			}
		}

		return result;
	}
}

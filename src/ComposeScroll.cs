/*
 * Builds a horizontally scrolling grid of vehicle part cells and drives a separate scroll camera
 * while it is active. showParts discards any earlier container, creates a fresh child named
 * "Target", and places one group prefab per three parts, 1.8 units apart. Each group adds one snap
 * point to the inherited snapPoints list. Awake finds the drag collider before OnEnable hands it
 * to the scroll camera, and OnDisable turns that camera off.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComposeScroll : HorizontalScroll<ComposeScroll>
{
		private BoxCollider2D DragArea;
		protected Vector3 horStartPosition = new Vector3 (-2.7f, 0f, -0.1f);
		protected Vector3 verStartPosition = new Vector3 (0f, 1.3f, -0.1f);
		public GameObject ScrollCamera;
		
		public GameObject vehiclePartCellEntry;
		public GameObject vehicleGroupEntry;

		public float ScrollCameraSize;

		public void showParts (List<VehiclePart> parts)
		{
				// Each call rebuilds from scratch: the old container and all its cells are
				// destroyed. Unity's Destroy takes effect at the end of the frame, so the old
				// container briefly exists alongside the new one.
				if (ScrollContainer != null) {
						Destroy (ScrollContainer);
				}

				GameObject target = new GameObject ("Target");
				target.transform.SetParent (transform);
				target.transform.localScale = Vector3.one;
				target.transform.localPosition = Vector3.zero;

				ScrollContainer = target;
				ScrollTransform = ScrollContainer.transform;
				// This is read after Target is placed at local zero, so startPosition is this
				// object's own world position.
				startPosition = ScrollTransform.transform.position;
				snapPoints = new List<GameObject> ();

				// Even with no parts, one empty group is shown, so snapPoints still holds one
				// entry while scrolling stays off.
				if (parts == null || parts.Count == 0) {
						scrollable = false;

						GameObject vehiclegroup = Instantiate (vehicleGroupEntry) as GameObject;
						vehiclegroup.transform.SetParent (target.transform);
						vehiclegroup.transform.localScale = Vector3.one;
						vehiclegroup.transform.localPosition = horStartPosition;
						
						snapPoints.Add (vehiclegroup.transform.FindChild ("snapPoint").gameObject);
				} else {
						// Integer division gives the last group index; for example, 7 parts gives
						// (7-1)/3 = 2, so groups 0 to 2, with the last group holding one part.
						for (int i = 0; i <= (parts.Count - 1) / 3; ++i) {
								GameObject vehiclegroup = Instantiate (vehicleGroupEntry) as GameObject;
								vehiclegroup.transform.SetParent (target.transform);
								vehiclegroup.transform.localScale = Vector3.one;
								vehiclegroup.transform.localPosition = horStartPosition + 1.8f * i * Vector3.right;
								
								snapPoints.Add (vehiclegroup.transform.FindChild ("snapPoint").gameObject);
		
								for (int j = 0; j < 3; ++j) {
										// For example, i = 2 and j = 0 give index 6, the seventh
										// part; indices at or beyond Count leave that slot empty.
										int index = 3 * i + j;
										if (index < parts.Count) {
												VehiclePart item = parts [index];
			
												GameObject itembar = Instantiate (vehiclePartCellEntry) as GameObject;
												itembar.GetComponent<VehiclePartItem> ().setItem (item);
												itembar.transform.SetParent (vehiclegroup.transform);
												itembar.transform.localScale = Vector3.one;
												itembar.transform.localPosition = verStartPosition + 1.3f * j * Vector3.down;
												itembar.SetActive (true);
										}
								}
						}
						scrollable = true;
				}

				// If the object was inactive, activating it runs OnEnable, which sets up the
				// scroll camera.
				gameObject.SetActive (true);
		}
		
		protected override void Start ()
		{
				// disable base class behaviour
		}

		private void Awake ()
		{
				DragArea = transform.FindChild ("Bunding Box").GetComponent<BoxCollider2D> ();
		}

		private void OnEnable ()
		{
				ScrollCamera.SetActive (true);
				// DragArea comes from Awake, which Unity runs before OnEnable on the same object.
				ScrollCamera.GetComponent<ScrollCamera> ().SetDrawCollider (DragArea);
				ScrollCamera.GetComponent<Camera> ().orthographicSize = ScrollCameraSize;
				// This bit mask lets the camera render layers 12 and 5 only.
				ScrollCamera.GetComponent<Camera> ().cullingMask = 1 << 12 | 1 << 5;
				ScrollCamera.transform.position = transform.FindChild ("Bunding Box").position;
		}

		private void OnDisable ()
		{
				if (ScrollCamera != null) {
						ScrollCamera.SetActive (false);
				}
		}
}

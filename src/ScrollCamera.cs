/*
 * Limits this object's camera to the screen area under a 2D box collider, re-deriving its viewport
 * rect every frame from the main camera's view.
 */
using UnityEngine;

public class ScrollCamera : MonoBehaviour
{
    private BoxCollider2D drawCollider;

    private void Awake()
    {
        
    }
    private void OnDisable()
    {
        transform.position = Vector3.zero;
    }

    private void Update()
    {
        // Viewport min (0.25,0.1) and max (0.75,0.6) give a rect at 0.25,0.1 sized 0.5 by 0.5;
        // SetDrawCollider must have been called before this runs.
        var min = Camera.main.WorldToViewportPoint(drawCollider.bounds.min);
        var max = Camera.main.WorldToViewportPoint(drawCollider.bounds.max);
        camera.rect = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }
    public void SetDrawCollider(BoxCollider2D collider)
    {
        drawCollider = collider;
    }
    public void SetDrawCollider(BoxCollider2D collider, Vector3 newPosition)
    {
        drawCollider = collider;
        transform.position = newPosition;
    }
}

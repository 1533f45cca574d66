/*
 * At Start, hides a dialog by disabling every sprite renderer, 2D collider and mesh renderer under
 * it. Show and Hide then toggle that same recorded set together with a NotificationAnimation.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuperDialog : MonoBehaviour
{
    public NotificationAnimation Notification;
    private List<SpriteRenderer> sprites;
    private List<Collider2D> colliders;
    private List<MeshRenderer> meshes;

    private void Start()
    {
        sprites = new List<SpriteRenderer>();
        colliders = new List<Collider2D>();
        meshes = new List<MeshRenderer>();

        // GetComponentsInChildren includes this object and, by default, only active children.
        // Components added later are not tracked.
        foreach (SpriteRenderer r in transform.GetComponentsInChildren<SpriteRenderer>())
        {
            r.enabled = false;
            sprites.Add(r);
        }

        foreach (Collider2D c in transform.GetComponentsInChildren<Collider2D>())
        {
            c.enabled = false;
            colliders.Add(c);
        }

        foreach (MeshRenderer m in transform.GetComponentsInChildren<MeshRenderer>())
        {
            m.enabled = false;
            meshes.Add(m);
        }

        // Falls back to a NotificationAnimation on this object, then on its children. One must
        // exist, because it is disabled next.
        if (Notification == null)
        {
            Notification = gameObject.GetComponent<NotificationAnimation>();

            if ( Notification == null)
            {
                Notification = gameObject.GetComponentInChildren<NotificationAnimation>();
            }
        }

        Notification.enabled = false;
    }

    /// <summary>
    /// Start must have run first, since the lists are created there.
    /// </summary>
    public void Show()
    {
        Notification.enabled = true;

        foreach (SpriteRenderer r in sprites)
        {
            r.enabled = true;
        }

        foreach (Collider2D c in colliders)
        {
            c.enabled = true;
        }

        foreach (MeshRenderer m in meshes)
        {
            m.enabled = true;
        }
    }
    public void Hide()
    {
        Notification.enabled = false;

        foreach (SpriteRenderer r in sprites)
        {
            r.enabled = false;
        }

        foreach (Collider2D c in colliders)
        {
            c.enabled = false;
        }

        foreach (MeshRenderer m in meshes)
        {
            m.enabled = false;
        }
    }
}

/*
 * Makes the notification pulse while the static needShrinking flag is set. The scale eases up to
 * 0.2 above its starting scale, then back down, and repeats. Disabling restores the starting
 * scale.
 */
using UnityEngine;

public class LevelNotification : MonoBehaviour {

	private Vector2 startSize;
	private Vector2 endSize;
    private Vector2 velocity;
    private Vector2 velocity2;
	public static bool needShrinking;
    private bool shrinking = true;

	// Use this for initialization
	void Start () {
		startSize = transform.localScale;
		endSize = startSize + new Vector2(0.2f, 0.2f);
	}
	
	// Update is called once per frame
	void Update () {
        if (needShrinking)
        {
            if (shrinking)
            {
                transform.localScale = Vector2.SmoothDamp(transform.localScale, endSize, ref velocity, 0.3f);
                // SmoothDamp only approaches its target, so the direction flips at a margin:
                // within 0.1 of endSize going up, and within 0.01 of startSize coming down.
                if (transform.localScale.x > endSize.x - 0.1f)
                {
                    shrinking = false;
                }
            }
            else
            {
                transform.localScale = Vector2.SmoothDamp(transform.localScale, startSize, ref velocity2, 0.3f);
                if (transform.localScale.x < startSize.x + 0.01f)
                {
                    shrinking = true;
                }
            }
        }
	}

    void OnDisable()
    {
        transform.localScale = startSize;
    }
}

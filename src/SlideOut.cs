/*
 * While IsSliding is set, accelerates an object away in CurrentDirection and destroys it once no
 * camera sees it.
 */
using UnityEngine;

public class SlideOut : MonoBehaviour
{
    public bool IsSliding = false;

    public float Speed = 0.0f;
    public Enums.Direction CurrentDirection;

    private void Update()
    {
        if (IsSliding)
        {
            // Speed grows by 0.5 per second, but Translate moves by Speed per frame without
            // deltaTime, so the distance covered depends on the frame rate.
            Speed += Time.deltaTime * 0.5f;

            switch (CurrentDirection)
            {
                case Enums.Direction.Left:
                    transform.Translate(Vector2.right * -1 * Speed);
                    break;

                case Enums.Direction.Right:
                    transform.Translate(Vector2.right * Speed);
                    break;

                case Enums.Direction.Down:
                    transform.Translate(Vector2.up * Speed * -1);
                    break;

                case Enums.Direction.Up:
                    transform.Translate(Vector2.up * Speed);
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// Only a sliding object is destroyed, and Unity sends this message only if the object has a
    /// renderer.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (IsSliding)
        {
            Destroy(gameObject);
        }
    }
}

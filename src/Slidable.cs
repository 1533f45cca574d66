/*
 * Once StartSlide is called, slides an object in from local x = 50 toward 0, moving left at 100
 * units per second.
 */
using UnityEngine;

public class Slidable : MonoBehaviour
{
    private bool isSliding { get; set; }
    private float speed = 100.0f;
    private float translation = 0f;
    private Transform myTransform;
    public void StartSlide(Enums.Direction direction)
    {
        myTransform = gameObject.transform;
        Vector2 newPos = myTransform.localPosition;
        newPos.x = 50;
        myTransform.localPosition = newPos;
        isSliding = true;
    }

    private void Update()
    {
        if (isSliding)
        {
            // Movement stops once x is 0 or less, so the last frame may overshoot slightly. From
            // 50, the slide takes about half a second.
            if (myTransform.localPosition.x > 0)
            {
                translation = speed * Time.deltaTime;
                myTransform.Translate(Vector2.right * -1 * translation);
            }
        }
    }
}

/*
 * After Delay seconds, fades the material's _Color from black to white; with IsFading off, shows
 * white at once.
 */
using UnityEngine;

public class SplashFadeIn : MonoBehaviour {
    private float brightness;
    public float Delay;
    public bool IsFading = true;
    public float Speed = 1f;

    private void Awake()
    {
        gameObject.renderer.material.SetColor("_Color",Color.black);
    }

	private void Start()
    {
        if(!IsFading)
        {
            gameObject.renderer.material.SetColor("_Color", new Color(1, 1, 1));
        }
    }

    private void Update()
    {
        if (IsFading)
        {
            Delay -= Time.deltaTime;

            // Delay keeps counting below zero. With Speed 1, brightness goes from 0 to 1 in about
            // one second, and after that white is set every frame.
            if (Delay < 0)
            {
                if (brightness < 1f)
                {
                    gameObject.renderer.material.SetColor("_Color", new Color(brightness,brightness,brightness));
                    brightness = brightness + Speed * Time.deltaTime;
                 }
                else
                {
                    gameObject.renderer.material.SetColor("_Color", new Color(1, 1, 1));
                }

            }
        }
    }
}

/*
 * Makes a UI Image pulse by lowering and raising its alpha between fadeInRange and fadeOutRange.
 * Each frame Fade predicts the next alpha and either applies that step or, when the prediction
 * would cross a bound, flips the isFadeOut and isFadeIn flags instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fading : MonoBehaviour {

    bool isFadeOut = true;
    bool isFadeIn;

    float tempAlpha;

    public float speed = 1f;
    public float fadeInRange = 0.01f;
    public float fadeOutRange = 1f;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        Fade();
	}

    void Fade()
    {

        if (isFadeOut)
        {
            tempAlpha = gameObject.GetComponent<Image>().color.a;
            // Lerp clamps t to 0..1, so each step is fadeInRange plus a deltaTime-scaled share of
            // the span: with the defaults, speed 1 and a 0.016 s frame, 0.01 + 0.99 × 0.016 ≈
            // 0.026 alpha.
            tempAlpha = tempAlpha - (Mathf.Lerp(fadeInRange, fadeOutRange, Time.deltaTime * speed));

            if (tempAlpha <= fadeInRange)
            {
                // Turning fade-in on here lets the fade-in block below run in this same frame.
                isFadeOut = false;
                isFadeIn = true;
            }

            if (tempAlpha > fadeInRange)
            {
                gameObject.GetComponent<Image>().color -= new Color(0f, 0f, 0f, Mathf.Lerp(fadeInRange, fadeOutRange, Time.deltaTime * speed));
            }

        }

        if (isFadeIn)
        {

            tempAlpha = gameObject.GetComponent<Image>().color.a;
            tempAlpha = tempAlpha + (Mathf.Lerp(fadeInRange, fadeOutRange, Time.deltaTime * speed));

            if (tempAlpha >= fadeOutRange)
            {
                isFadeOut = true;
                isFadeIn = false;
            }

            if (tempAlpha < fadeOutRange)
            {
                gameObject.GetComponent<Image>().color += new Color(0f, 0f, 0f, Mathf.Lerp(fadeInRange, fadeOutRange, Time.deltaTime * speed));
            }

        }

    }
}

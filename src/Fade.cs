using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// One persistent full-screen Image used to black out and reveal the screen between scenes.
/// </summary>
public class Fade : MonoBehaviour
{
    public static Fade _Fade;          //public static reference to this script

    private Image imgOfFade;
    public bool delayFadeInStart;

    void Awake()
    {

        if (_Fade == null)          //if _Fade doesn't exist, set it to this
        {
            // Kept across scene loads so every scene can reach the same fade through _Fade.
            DontDestroyOnLoad(this);
            _Fade = this;
        }


        else if (_Fade != this) //a _Fade already exists
            DestroyImmediate(gameObject);          // DESTROY IMMEDIATELY this object (leaving the other; singleton)
    }
    void Start()
    {

        imgOfFade = GetComponent<Image>();
        imgOfFade.enabled = true;                              // Enable the image of fade 

        if (delayFadeInStart)
        {
            // Waiting one second holds the screen at whatever the image shows before the reveal
            // starts.
            Invoke("ScreenLoad", 1f);
        }
        else
        {
            ScreenLoad();
        }
    }

    void Update()
    {

    }

    public void ScreenLoad()
    {

        // The instant step sets the starting alpha, so the following fade always starts from fully
        // black whatever state came before.
        imgOfFade.CrossFadeAlpha(1f, 0f, true);        // changes to black screen instantly
        imgOfFade.CrossFadeAlpha(0f, 2f, true);       // changes to transparent over time

        // The image is disabled once it is transparent so it stops drawing over and blocking the
        // UI below it.
        StartCoroutine(DisableFadeImage());
    }

    IEnumerator DisableFadeImage()
    {
        // Matches the 2 second fade of ScreenLoad; changing one needs the other.
        yield return new WaitForSeconds(2f);
        imgOfFade.enabled = false;
    }

    public void FadeIn()
    {
        // Stays enabled at full black afterwards; something else must reveal the screen again.
        imgOfFade.enabled = true;
        imgOfFade.CrossFadeAlpha(0f, 0f, true);         // changes to transparent instantly
        imgOfFade.CrossFadeAlpha(1f, 1f, true);        // changes to black over time

    }
    public void FadeOut()
    {
        imgOfFade.CrossFadeAlpha(1f, 0f, true);        // changes to black screen instantly
        imgOfFade.CrossFadeAlpha(0f, 1f, true);       // changes to transparent over time

        StartCoroutine(FadeOutE());
    }

    IEnumerator FadeOutE()
    {
        yield return new WaitForSeconds(1f);
        imgOfFade.enabled = false;
    }

    public void FadeInFadeOut()
    {
        imgOfFade.enabled = true;
        StartCoroutine(FadeInThenFadeOutAnimE()); // Fade In then Fade out
    }

    /// <summary>
    /// The 1.1 second wait is slightly longer than the 1 second darken, so the reveal starts from
    /// fully black.
    /// </summary>
    IEnumerator FadeInThenFadeOutAnimE()
    {
        imgOfFade.CrossFadeAlpha(0f, 0f, true);         // changes to transparent instantly
        imgOfFade.CrossFadeAlpha(1f, 1f, true);        // changes to black over time

        yield return new WaitForSeconds(1.1f);

        imgOfFade.CrossFadeAlpha(0f, 1f, true);       // changes to transparent over time

        yield return new WaitForSeconds(1f);
        imgOfFade.enabled = false;

    }
}

/*
 * Waits three seconds, starts the shared Fade black-out, then loads the operateNow scene a second
 * later, while the screen is nearly black from that fade.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    private Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void ChangeScene()
    {
        StartCoroutine(ChangeScene_E());
    }

    IEnumerator ChangeScene_E()
    {
        yield return new WaitForSeconds(3f);
        Fade._Fade.FadeInFadeOut();
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("operateNow");
    }
}

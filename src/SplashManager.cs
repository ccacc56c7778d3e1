/*
 * On first launch, turns music and effects on and marks the app as launched, so later launches
 * keep the user's sound choices; ChangeScene loads MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{
    void Start()
    {
        if (!MyUtils.GetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME))
        {
            MyUtils.SetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME, true);
            MyUtils.SetBool(MyConstants.KEY_SOUND, true);
            MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, true);
        }
    }

    void ChangeScene()
    {
        SceneManager.LoadScene("MainMenu");
    }
}

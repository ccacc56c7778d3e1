/*
 * Keeps a music toggle button's sprite in step with the KEY_SOUND flag stored through MyUtils, and
 * flips that flag and the music when the button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SoundSettings : MonoBehaviour
{

    Image musicBtnImage;
    public Sprite musicOnSprite, musicOffSprite;

    void Start()
    {
        // Expects an Image on the same object as this script.
        musicBtnImage = GetComponent<Image>();

        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            musicBtnImage.sprite = musicOnSprite;
        }
        else if (!MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            musicBtnImage.sprite = musicOffSprite;
        }
    }


    public void MusicBtnClick()
    {
        SoundController._SC.ButtonTap();

        // Turning sound off stops both music tracks. Turning it on plays the main menu music in
        // the scene named "operateNow" and the background music in any other scene.
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            musicBtnImage.sprite = musicOffSprite;
            SoundController._SC.StopBgMusic();
            SoundController._SC.StopMainMenuMusic();
            MyUtils.SetBool(MyConstants.KEY_SOUND, false);
        }
        else if (!MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            musicBtnImage.sprite = musicOnSprite;
            MyUtils.SetBool(MyConstants.KEY_SOUND, true);

            if (SceneManager.GetActiveScene().name == "operateNow")
            {
                SoundController._SC.PlayMainMenuMusic();
            }
            else
            {
                SoundController._SC.PlayBgMusic();
            }
        }
    }
}

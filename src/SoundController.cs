/*
 * Keeps one persistent set of audio sources across scenes and exposes play and stop calls for
 * them. The music calls check the KEY_SOUND preference in PlayerPrefs, and starting one music
 * track through these calls stops the other, while the effect calls play their source directly.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioSource _MainMenuBG;
    public AudioSource _bgMusic;
    public AudioSource _toolSelect;
    public AudioSource _correctMove;
    public AudioSource _wrongMove;
    public AudioSource _whoosh_1;
    public AudioSource _stitches;
    public AudioSource _laser;
    public AudioSource _trayCollision;
    public AudioSource _boneCollision;
    public AudioSource _cottonRub;
    public AudioSource _chime1;
    public AudioSource _buttonTap_1;
    public AudioSource _closeTap;
    public AudioSource _claimReward;
    public AudioSource _tabPress;
    public AudioSource _unassignStaff;
    public AudioSource _okTap;
    public AudioSource _cashScore;

    public static SoundController _SC;          //public static reference of itself

    /// <summary>
    /// The first instance survives scene loads and becomes _SC; any later copy, such as one in a
    /// reloaded scene, destroys its own GameObject at once.
    /// </summary>
    void Awake()
    {
        if (_SC == null)          //if _sc doesn't exist, set it to this
        {
            DontDestroyOnLoad(this);
            _SC = this;
        }
        else if (_SC != this)
            DestroyImmediate(gameObject);           // DESTROY IMMEDIATELY this object (leaving the other; singleton)
    }

    /// <summary>
    /// Stores the effects preference in PlayerPrefs under SFX_KEY_SOUND and stops no sources.
    /// </summary>
    public void DisableSFXsound()
    {
        MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, false);
    }
    public void EnableSFXsound()
    {
        MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, true);
    }

    public void PlayMainMenuMusic()
    {
        StopBgMusic();

        // The isPlaying check keeps a repeated call from restarting the menu track from its
        // beginning.
        if (MyUtils.GetBool(MyConstants.KEY_SOUND) && !_MainMenuBG.isPlaying)
        {
            _MainMenuBG.Play();
        }
    }
    public void StopMainMenuMusic()
    {
        _MainMenuBG.Stop();
    }

    public void PlayBgMusic()
    {
        StopMainMenuMusic();

        // Unlike the menu track, there is no isPlaying check here, so each call restarts the game
        // track.
        if (MyUtils.GetBool(MyConstants.KEY_SOUND))
        {
            _bgMusic.Play();
        }
    }
    public void StopBgMusic()
    {
        _bgMusic.Stop();
    }

    /// <summary>
    /// Saves music as off and stops both tracks, so both music play calls stay silent until
    /// KEY_SOUND is set true again.
    /// </summary>
    public void DisableBgMusic()
    {
        MyUtils.SetBool(MyConstants.KEY_SOUND, false);
        _bgMusic.Stop();
        _MainMenuBG.Stop();
    }

    public void PlayToolSelect()
    {
        _toolSelect.Play();
    }
    public void PlayCorrectMove()
    {
        _correctMove.Play();
    }
    public void PlayWrongMove()
    {
        _wrongMove.Play();
    }

    public void PlayTrayCollision()
    {
        _trayCollision.Play();
    }
    public void PlayBoneCollision()
    {
        _boneCollision.Play();
    }
    public void PlayStitches()
    {
        _stitches.Play();
    }
    public void PlayCottonRub()
    {
        // Repeated calls while the clip is still playing are ignored, so the clip is not
        // restarted.
        if (!_cottonRub.isPlaying)
        _cottonRub.Play();
    }



    public void PlayWhoosh_1()
    {
        _whoosh_1.Play();
    }

    public void PlayChime_1()
    {
        _chime1.Play();
    }
    public void ButtonTap()
    {
        _buttonTap_1.Play();
    }

    public void CloseTap()
    {
        _closeTap.Play();
    }

    public void PlayClaimReward()
    {
        _claimReward.Play();
    }

    public void PlayTabTap()
    {
        _tabPress.Play();
    }

    public void UnassignStaff()
    {
        _unassignStaff.Play();
    }

    public void OkTap()
    {
        _okTap.Play();
    }
    public void CashScore()
    {
        _cashScore.Play();
    }

}

/*
 * Main-menu screen. On start it hides the remove-ads button if ads were bought and applies the
 * saved sound and music flags to SoundManager and to the on/off button pairs. The click handlers
 * change those flags or switch GameManager to other screens. In these flags 0 means audible and 1
 * means muted.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public GameObject soundBtnOn;
    public GameObject soundBtnOff;

    public GameObject musicBtnOn;
    public GameObject musicBtnOff;
    public GameObject removeBtn;

    public MainMenuController()
    {
    }

    // Use this for initialization
    void Start()
    {
        HideRemoveButton();
        SetSoundAndMusic();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void HideRemoveButton()
    {
        if (GameManager.Instance.IsAdsPurchased == 1)
            removeBtn.SetActive(false);
    }

    public void SetSoundAndMusic()
    {
        // Exactly one button of each pair stays active, and it reflects the current setting. For
        // example, IsSoundOn 1 mutes SFX and shows soundBtnOff.
        if (GameManager.Instance.IsSoundOn == 0)
        {
            SoundManager.MuteSFX(false);
            soundBtnOn.SetActive(true);
            soundBtnOff.SetActive(false);
        }
        else
        {
            SoundManager.MuteSFX(true);
            soundBtnOn.SetActive(false);
            soundBtnOff.SetActive(true);
        }

        if (GameManager.Instance.IsMusicOn == 0)
        {
            SoundManager.MuteMusic(false);
            musicBtnOn.SetActive(true);
            musicBtnOff.SetActive(false);
        }
        else
        {
            SoundManager.MuteMusic(true);
            musicBtnOn.SetActive(false);
            musicBtnOff.SetActive(true);
        }
    }

    public void OnPlayButtonClick()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.ChangeState(GameManager.State.ChARACTER_SELECTION);
    }

    /// <summary>
    /// The off button is the one shown while muted, so clicking it unmutes and stores 0. The click
    /// sound is requested before the mute state changes.
    /// </summary>
    public void OnSoundOffButtonClick()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.IsSoundOn = 0;
        SoundManager.MuteSFX(false);
        soundBtnOn.SetActive(true);
        soundBtnOff.SetActive(false);
    }

    /// <summary>
    /// Sets the flag to 1 and mutes. The two music handlers below follow the same pattern.
    /// </summary>
    public void OnSoundOnButtonClick()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.IsSoundOn = 1;
        SoundManager.MuteSFX(true);
        soundBtnOn.SetActive(false);
        soundBtnOff.SetActive(true);
    }

    public void OnMusicOffButtonClick()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.IsMusicOn = 0;
        SoundManager.MuteMusic(false);
        musicBtnOn.SetActive(true);
        musicBtnOff.SetActive(false);
    }

    public void OnMusicOnButtonClick()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.IsMusicOn = 1;
        SoundManager.MuteMusic(true);
        musicBtnOn.SetActive(false);
        musicBtnOff.SetActive(true);
    }

    public void OnHelpButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);

        GameManager.Instance.ChangeState(GameManager.State.TUTORIAL);
    }

    /// <summary>
    /// Only plays the click sound; no purchase happens here.
    /// </summary>
    public void OnRemoveAds()
    {
        SoundManager.PlaySFX("Click", false);

    }

    public void OnLeaderBoadButtonClick()
    {
        SoundManager.PlaySFX("Click", false);

        GameCenterManager.Instance.ShowLeaderBoard();
    }

    public void MoreGames()
    {
        SoundManager.PlaySFX("Click", false);

        // The more-games button shows a full-screen ad through AdsManager.
        AdsManager.Instance.ShowFullScreen();
    }
}

using UnityEngine;

public class TutorialController : MonoBehaviour
{
    public TutorialController()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnHomeButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);
        GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
    }

    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void OnRestoreButtonClicked()
    {
        SoundManager.PlaySFX("Click", false);
    }
}

using UnityEngine;

/// <summary>
/// Slides the pause panel in to y 0 when the game pauses, and out to y 800 before the panel's
/// resume or home action runs.
/// </summary>
public class PausePanelMover : MonoBehaviour
{
    public float time = 0.5f;

    public void ShowPause()
    {
        LevelManager.Instance.Pause();
        LeanTween.moveLocalY(gameObject, 0f, time);
    }

    public void MoveBackOnResumeButtonClick()
    {
        LeanTween.moveLocalY(gameObject, 800f, time).setOnComplete(GetComponent<PauseController>().ResumeButton);
    }

    public void MoveBackOnHomeButtonClick()
    {
        LeanTween.moveLocalY(gameObject, 800f, time).setOnComplete(GetComponent<PauseController>().HomeButton);
    }
}

/*
 * Handles the pause panel's buttons. Home and Resume first reload or resume the level, then send a
 * message that runs that method on every component of this GameObject. HomeButton and ResumeButton
 * hide the panel and bring back the pause button.
 */
using UnityEngine;

public class PauseController : MonoBehaviour {

    public GameObject pauseBtn;

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void OnHomeButtonClicked()
    {
       
        LevelManager.Instance.Reload();
        gameObject.SendMessage("MoveBackOnHomeButtonClick");
    }

    public void OnResumeButtonClicked()
    {
        LevelManager.Instance.Resume();
        gameObject.SendMessage("MoveBackOnResumeButtonClick");
    }

    public void HomeButton()
    {
        gameObject.SetActive(false);
        pauseBtn.SetActive(true);
        GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
    }

    public void ResumeButton()
    {
        pauseBtn.SetActive(true);
        gameObject.SetActive(false);
    }
}

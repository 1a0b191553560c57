/*
 * Fills the game-over screen and handles its buttons. SetScore copies the run's coins into
 * GameManager as the current score, raises the stored high score if it is beaten, shows both, and
 * re-shows the pause panel parked off-screen. Retry resets the road and level and puts the player
 * back in play; Home reloads and returns to the main menu.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour
{
    public UILabel currentScore;
    public UILabel highScore;

    public GameOverController()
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

    public void Resetpause()
    {
        if (GameManager.Instance.UIPanels.ContainsKey("PausePanel"))
        {
            GameObject pausePanel = (GameObject)GameManager.Instance.UIPanels["PausePanel"];
            pausePanel.SetActive(true);
            pausePanel.transform.position = new Vector3(0f, 800f, 0f);
        }
    }

    public void SetScore()
    {
        GameManager.Instance.CurrentScore = LevelManager.Instance.coin_count;

        // The test is strictly greater: a tie, such as 300 against a high score of 300, leaves
        // HighScore untouched.
        if (GameManager.Instance.CurrentScore > GameManager.Instance.HighScore)
        {
            GameManager.Instance.HighScore = GameManager.Instance.CurrentScore;
        }

        currentScore.text = GameManager.Instance.CurrentScore.ToString();
        highScore.text = GameManager.Instance.HighScore.ToString();
        Resetpause();
    }

    public void OnRetryButtonClicked()
    {
        RoadController.Instance.Reset();
        LevelManager.Instance.Reload();
        // Keeps the player's x, sets y to 180 and sets z to 0.
        LevelManager.Instance.currentplayer.gameObject.transform.position = new Vector3(
                                    LevelManager.Instance.currentplayer.gameObject.transform.position.x,
                                        180f,
                                        0f);
        // Set after Reload, so the level ends up in GAME whatever state Reload leaves.
        LevelManager.Instance.levelstate = LevelManager.LevelStates.GAME;
        GameManager.Instance.ChangeState(GameManager.State.GAME_PLAY);
        
    }

    public void OnHomeButtonClicked()
    {
        LevelManager.Instance.Reload();
        GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);

    }

    public void OnFacebookShareButtonClicked()
    {
    }
}

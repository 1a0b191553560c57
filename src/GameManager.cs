/*
 * Builds one GameState for each State up to GAME_OVER from panels by index, and ChangeState hides
 * the screen being shown before showing the new one. Start shows the screen for activeState, so
 * whatever value activeState holds before the first frame picks the opening screen. Settings go
 * through PlayerPrefs keys named like the properties.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Switches the screens and keeps the saved settings. panels are the screens' panels in State
/// order, then the PausePanel, which has no state of its own.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public enum State
    {
        MAIN_MENU,
        ChARACTER_SELECTION,
        TUTORIAL,
        GAME_PLAY,
        GAME_OVER,
        PAUSE
    }

    public State activeState;
    public GameState[] gameState;
    public GameObject[] panels;
    public Hashtable UIPanels = new Hashtable();
    public int CurrentScore;
    public string FindingText = "";
    private GameState showing;

    void Awake()
    {
        Instance = this;
        // Keys are panel names, so a repeated name keeps only the last panel.
        foreach (GameObject panel in panels)
            UIPanels[panel.name] = panel;
        // panels needs at least five entries or Awake throws. State.PAUSE has no entry, and index
        // 5 is out of range here, so LevelManager writes PAUSE straight into activeState instead.
        gameState = new GameState[]
        {
            new GameState(panels[0]),
            new GameState(panels[1]),
            new GameState(panels[2]),
            new GamePlay(panels[3]),
            new GameOver(panels[4])
        };
    }

    void Start()
    {
        ChangeState(activeState);
    }

    public void ChangeState(State state)
    {
        // showing is null only before the first ChangeState, so the first call hides nothing.
        if (showing != null)
            showing.Hide();
        activeState = state;
        showing = gameState[(int)state];
        showing.Show();
    }

    // Saved settings. Sound and music count 0 as on; a purchase flag is 1 once bought.
    public int IsSoundOn
    {
        // PlayerPrefs.GetInt gives 0 for a key never set, so sound and music start on and nothing
        // counts as bought.
        get { return PlayerPrefs.GetInt("IsSoundOn"); }
        set { PlayerPrefs.SetInt("IsSoundOn", value); }
    }

    public int IsMusicOn
    {
        get { return PlayerPrefs.GetInt("IsMusicOn"); }
        set { PlayerPrefs.SetInt("IsMusicOn", value); }
    }

    public int IsAdsPurchased
    {
        get { return PlayerPrefs.GetInt("IsAdsPurchased"); }
    }

    public int IsCar1Purchased
    {
        get { return PlayerPrefs.GetInt("IsCar1Purchased"); }
    }

    public int IsCar2Purchased
    {
        get { return PlayerPrefs.GetInt("IsCar2Purchased"); }
    }

    public int HighScore
    {
        get { return PlayerPrefs.GetInt("HighScore"); }
        set { PlayerPrefs.SetInt("HighScore", value); }
    }

    public string CurrrentAppliedBG
    {
        get { return PlayerPrefs.GetString("CurrrentAppliedBG"); }
    }
}

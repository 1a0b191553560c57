using UnityEngine;

/// <summary>
/// Runs a level: the fuel time (checktime) runs down each frame of a run, and the run ends when
/// it is gone.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;

    /// <summary>
    /// How far behind the car (along z) a pickup is parked.
    /// </summary>
    public static float disablerPoint = -10f;

    public enum LevelStates
    {
        GAME,
        PAUSE,
        GAMEOVER
    }

    public enum LevelMode
    {
        NORMAL,
        TURBO
    }

    public LevelStates levelstate;
    public LevelMode levelmode;
    public Player currentplayer;
    public float checktime = 30f;
    public int coin_count;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (levelstate == LevelStates.GAME && GameManager.Instance.activeState == GameManager.State.GAME_PLAY)
        {
            checktime -= Time.deltaTime;
            if (checktime <= 0)
            {
                levelstate = LevelStates.GAMEOVER;
                GameManager.Instance.ChangeState(GameManager.State.GAME_OVER);
            }
        }
    }

    public void StartGame(int level)
    {
        RoadController.Instance.Reset();
        Reload();
        levelstate = LevelStates.GAME;
    }

    public void Reload()
    {
        coin_count = 0;
        checktime = 30f;
        levelmode = LevelMode.NORMAL;
        currentplayer.Activate();
    }

    public void Pause()
    {
        levelstate = LevelStates.PAUSE;
        GameManager.Instance.activeState = GameManager.State.PAUSE;
    }

    public void Resume()
    {
        levelstate = LevelStates.GAME;
        GameManager.Instance.activeState = GameManager.State.GAME_PLAY;
    }
}

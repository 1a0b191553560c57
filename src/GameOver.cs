using UnityEngine;

/// <summary>
/// The game-over screen: showing it also puts the run's score and the high score on it.
/// </summary>
public class GameOver : GameState
{
    public GameOver(GameObject panel) : base(panel)
    {
    }

    public override void Show()
    {
        base.Show();
        panel.GetComponent<GameOverController>().SetScore();
    }
}

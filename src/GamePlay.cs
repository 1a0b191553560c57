/*
 * Show sets the panel active through ShowGamePlay, and Hide is inherited from GameState.
 */
using UnityEngine;

public class GamePlay : GameState
{
    public GamePlay(GameObject panel) : base(panel)
    {
    }

    public override void Show()
    {
        ShowGamePlay();
    }

    public void ShowGamePlay()
    {
        panel.SetActive(true);
    }
}

using UnityEngine;

/// <summary>
/// A screen of the game: showing it sets its panel active, hiding it sets the panel inactive.
/// </summary>
public class GameState
{
    protected GameObject panel;

    public GameState(GameObject panel)
    {
        this.panel = panel;
    }

    public virtual void Show()
    {
        panel.SetActive(true);
    }

    public virtual void Hide()
    {
        panel.SetActive(false);
    }
}

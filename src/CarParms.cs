using UnityEngine;

/// <summary>
/// Adds up the flags' points and shows the total on its ScoreController.
/// </summary>
public class CarParms : MonoBehaviour
{
    public static CarParms Instance;
    public ScoreController scoreController;
    private int score;

    void Awake()
    {
        Instance = this;
    }

    public void ShowScore(int points)
    {
        score += points;
        scoreController.ShowScore(score.ToString());
    }
}

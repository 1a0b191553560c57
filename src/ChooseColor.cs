/*
 * Turns a selection key held in GameManager.FindingText into a display name and shows it on this
 * object's UILabel.
 */
using UnityEngine;

public class ChooseColor : MonoBehaviour
{
    public ChooseColor()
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

    public void DisplayCOlorToSelect()
    {
        // The name overwrites FindingText itself, so a second call matches no key and keeps the
        // name. Any unmatched value is shown unchanged.
        if (GameManager.Instance.FindingText.Equals("selection_ball_1"))
        {
            GameManager.Instance.FindingText = "Green Ball";
        }
        else if (GameManager.Instance.FindingText.Equals("selection_ball_2"))
        {
            GameManager.Instance.FindingText = "Blue Ball";
        }
        else if (GameManager.Instance.FindingText.Equals("selection_ball_3"))
        {
            GameManager.Instance.FindingText = "Red Ball";
        }
        else if (GameManager.Instance.FindingText.Equals("selection_ball_4"))
        {
            GameManager.Instance.FindingText = "Yellow Ball";
        }
        this.GetComponent<UILabel>().text = GameManager.Instance.FindingText;
    }

}

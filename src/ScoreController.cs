using UnityEngine;

public class ScoreController : MonoBehaviour {
    
	public ScoreController()
    {
    }

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    public void ShowScore(string score)
    {
        // Needs a UILabel on the same object.
        gameObject.GetComponent<UILabel>().text = score;
    }
}

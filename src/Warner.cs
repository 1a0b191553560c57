/*
 * Floating label that lives for Timed seconds while the level is in GAME, and is destroyed at once
 * in any other level state.
 */
using UnityEngine;

public class Warner : MonoBehaviour {
	
	
	public float fontSize;
	public GUIText warner;
	public string valured = "+000";
	public float Timed = 0.25f;
	private Vector3 pscreen;
	
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
		    
			if(LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
			{
				Timed-= Time.deltaTime;
				
				if(Timed<=0)
				{
					Destroy(gameObject);
				}
					
			}else
			{
					Destroy(gameObject);
			}
		
	}
	
	public void SetScreen(Vector3 screen,string valured)
	{
		   pscreen = Camera.main.WorldToScreenPoint(screen);
		   // Screen pixels divided by screen size give 0-to-1 coordinates, e.g. (540, 960) on
		   // 1080×1920 gives (0.5, 0.5). The text comes from the parameter, which hides the field
		   // of the same name.
		   transform.localPosition = new Vector3(pscreen.x/Screen.width,pscreen.y/Screen.height,2f);
		   warner.text = valured;

	}
}

/*
 * Road segment that switches between placed and visible, and parked and hidden. Any GAME_OVER
 * frame hides it.
 */
using UnityEngine;

public class RoadElement : MonoBehaviour {
	
	public bool isActive;
	public MeshRenderer mesh;
   	public float road_space_constant;
		
	public void Activate(Vector3 position)
	{	
	
		// Activate sets a local position while Deactivate parks at world x -150, so the two differ
		// when the segment has a parent.
		transform.localPosition = position;
		
		isActive = true;
		mesh.enabled = true;
		
	}
			
	void Update()
	{
		if(GameManager.Instance.activeState == GameManager.State.GAME_PLAY)
		{ 
			if(isActive){}
		}
		
		if(GameManager.Instance.activeState == GameManager.State.GAME_OVER)
		{
			Deactivate();
		}
	}
	
	public void Deactivate()
	{
		transform.position = new Vector3(-150f,0f,0f);
		isActive = false;
		mesh.enabled = false;
	}
}

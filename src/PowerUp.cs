/*
 * Pooled pickup that waits at gamepool until Activate places it. While the level is in GAME and
 * the item is active, it shows its particles and trail and falls by one gravity step per frame
 * through its CharacterController. It parks itself once the player has passed it.
 */
using UnityEngine;

public class PowerUp : GameElement {
		
	public CharacterController controller;
	public ParticleSystem system;
	public TrailRenderer trail;
	public float speedAcceleration;
	private Vector3 linearVector;
	
	// Use this for initialization
	void Start () {
		Deactivate();
	}
	
	// Update is called once per frame
	void Update () {
			if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME )
				{   
						if(isActive)
						{
							if(system)
							{
								system.enableEmission = true;
							}
							
							if(trail)
							{
								trail.enabled= true;
							}
						// Passed means z below the player's z plus disablerPoint; the return skips
						// this frame's gravity step.
						if(transform.position.z < (LevelManager.Instance.currentplayer.transform.position.z+LevelManager.disablerPoint))
						{
							Deactivate();
							return;
						}
					
						linearVector      = Vector3.zero;
						linearVector.y   += Physics.gravity.y * Time.deltaTime;
					
				
						controller.Move(linearVector);
						}
				}
				else if(LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
				{
						Deactivate();
				}
	}
			
	public override void SetSpeed(float speed)
	{
		speedAcceleration = speed;
	
	}
	
	public override void Activate(Vector3 position){
		transform.position = position;
		isActive = true;
	}
	
	public override void Deactivate(){
				isActive = false;
				if(system)
				{
					system.enableEmission = false;
				}
				
				if(trail)
				{
					trail.enabled= false;
				} 
		
		transform.position	 = gamepool;
	}
	
	/// <summary>
	/// Pickups are recycled, not destroyed: CallDestroy only parks them.
	/// </summary>
	public override void CallDestroy()
	{
		Deactivate();
	}
	
}

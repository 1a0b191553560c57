/*
 * Base for pooled track items: subclasses override these empty hooks, and gamepool is the
 * off-track parking spot at x -120.
 */
using UnityEngine;

public class GameElement : MonoBehaviour {

	public bool isActive;
	protected Vector3 gamepool = new Vector3(-120f,0f,0f);
					
	public virtual void Activate(Vector3 position)
	{
						
	}
	
	public virtual void SetSpeed(float speed)
	{
		
	}
	
	public virtual void Deactivate()
	{
		
	}
	
	public virtual void CallDestroy()
	{
				
	}
}

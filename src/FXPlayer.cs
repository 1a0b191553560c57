using UnityEngine;

/// <summary>
/// Plays the explosion sound once when spawned and removes itself two seconds later.
/// </summary>
public class FXPlayer : MonoBehaviour {
	
	public AudioSource sound;
			
	// Use this for initialization
	void Start () {
       
        SoundManager.PlaySFX("explosion", false);
        Destroy(gameObject, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

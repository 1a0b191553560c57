using UnityEngine;

public class LoaderControler : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// Waits 2.5 s before loading Startup, which must be in the build's scene list.
		Invoke("LoadScene",2.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void LoadScene()
    {
        Application.LoadLevel("Startup");
    }
}

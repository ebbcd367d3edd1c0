using UnityEngine;

public class FPSDisplayScript : MonoBehaviour {
	float	timeA;

	public int	fps; 
	public int	lastFPS;

	// Use this for initialization
	void Start () {
		timeA = Time.time;
		
		DontDestroyOnLoad(this);
	}
	// Update is called once per frame
	void Update () {
		
		// This counts frames in windows of about one second, and lastFPS holds the count for the
		// last full window.
		if (Time.time - timeA <= 1) {
			fps++;
		} else {
			lastFPS = fps + 1;
			timeA = Time.time;
			fps = 0;
		}

	}
	void OnGUI()
	{
	}
}

/*
 * Shows an averaged frame rate in a GUIText every updateInterval seconds and sets the target frame
 * rate to 60. The text turns red below 10, yellow below 30 and blue otherwise; the script disables
 * itself if no text is assigned.
 */
using UnityEngine;

public class fps : MonoBehaviour
{
	
	public GUIText fpsText;
	public float updateInterval=0.5f;
	float accum = 0; 
	int frames = 0;
	float timeleft;
		
	void  Start (){
		if( !fpsText )
		{
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	void Awake()
	{
		Application.targetFrameRate = 60;
	}
	
	void  Update (){

		timeleft -= Time.deltaTime;
		// Adds each frame's rate scaled by timeScale; with timeScale 1 and 0.02 s frames, each
		// frame adds 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			fpsText.text = format;
			
			if(fps < 10)fpsText.material.color = Color.red;
			else if(fps < 30)fpsText.material.color = Color.yellow;
			else fpsText.material.color = Color.blue;
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}	
}

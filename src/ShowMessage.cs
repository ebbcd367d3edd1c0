/*
 * Shows a text box for six seconds. showMsg sets the rect, text and start time, and DoShowMsg, run
 * in GUI code, draws the box until the time is up. A new showMsg restarts the timer.
 */
using UnityEngine;

public class ShowMessage {
	
	private Rect rect;
	private string strMsg;
	private bool bShow;
	
	private float startTime;
	private float showTime = 6f;
	
	// Use this for initialization
	public ShowMessage () {
	}

	public void showMsg(Rect r,string msg)
	{
		rect = r;
		strMsg = msg;
		bShow = true;	
		startTime = Time.time;
	}
	
	public void DoShowMsg()
	{
		if(bShow)
		{
			if((Time.time-startTime)>showTime)
			{
				bShow = false;
			}
			else
			{
				GUI.Box(rect,strMsg);				
			}
		}
	}
}

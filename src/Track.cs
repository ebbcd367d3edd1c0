/*
 * Holds one prefab, its length along z, and a repeat limit with a counter that TrackManager
 * advances and resets.
 */
using UnityEngine;

public class Track 
{
	public	float length;
	
	public GameObject trackPref;
	
	public int repeatCount;
	public int curCount;
	
	public Track(float len,GameObject pref,int rCount)
	{
		length = len;
		trackPref = pref;
		repeatCount = rCount;
	}
	
	
	public void setCurCount(int cCount)
	{
		curCount = cCount;
	}
	
	public void addCurCount()
	{
		curCount++;
	}
}

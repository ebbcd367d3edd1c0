/*
 * Lays track pieces along z ahead of the player and destroys pieces left far behind. Start builds
 * a fixed, ordered list of Track entries. Each generateNextTrack call first prunes passed pieces,
 * then places at most one new piece, and only when the last centre is within 100 units ahead.
 * destroyAllTracks clears everything and restores the starting state.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrackManager : MonoBehaviour {
	
	
	//轨道预制物
	public GameObject[] tracksPref;
	
	//玩家
	public GameObject player;
	
	List<Track> tracks = new List<Track>();
	

	//已经生成的track长度 用来指示下一个track的实例化位置
	float hasTracksDistance = -60f;
	
	//轨道链表 用来检测passedTrack队列中哪些track已经在player的后面三个长度，如果是的话，则销毁它
	List <GameObject> tracksList = new List<GameObject>();
	
	Vector3 vector;
	
	/// <summary>
	/// curUsedTrackIndex picks the entry to place next; preUsedTrackIndex is the entry placed last,
	/// which is needed to space the centres.
	/// </summary>
	int curUsedTrackIndex;
	int preUsedTrackIndex;
	//U型
	public Transform MotoRotationToL;
	public Transform MotoRotationToR;
	public  Transform MotoRotationToNo;

	// Use this for initialization
	void Start () 
	{
		//创建track，插入track队列，第一次添加的track一定要是直道第二次添加的track一定要是弯道。
		tracks.Add(new Track(144.0f,tracksPref[3],3));
		
		// The entries use tracksPref indices up to 5, so at least six prefabs must be assigned.
		tracks.Add(new Track(48f,tracksPref[4],10));
		
		tracks.Add(new Track(48f,tracksPref[2],12));
		
		
		tracks.Add(new Track(48f,tracksPref[0],15));
		
		tracks.Add(new Track(96f,tracksPref[5],5));
		
		tracks.Add(new Track(48f,tracksPref[1],8));
		
		tracks.Add(new Track(48f,tracksPref[4],10));
		
		
		tracks.Add(new Track(96f,tracksPref[5],5));
		
		tracks.Add(new Track(48f,tracksPref[0],3));
		
		tracks.Add(new Track(48f,tracksPref[2],12));
		
		tracks.Add(new Track(48f,tracksPref[4],10));
		
		
		tracks.Add(new Track(48f,tracksPref[1],6));
		
		tracks.Add(new Track(48f,tracksPref[0],2));
		
		tracks.Add(new Track(96f,tracksPref[5],5));
		
		tracks.Add(new Track(48f,tracksPref[1],2));
		
		tracks.Add(new Track(48f,tracksPref[2],12));
		
		tracks.Add(new Track(48f,tracksPref[4],10));
		
		tracks.Add(new Track(48f,tracksPref[0],2));
		
		tracks.Add(new Track(96f,tracksPref[5],5));
		
		tracks.Add(new Track(144.0f,tracksPref[3],5));
		
		tracks.Add(new Track(48f,tracksPref[0],5));
		
		tracks.Add(new Track(48f,tracksPref[0],12));
		
		tracks.Add(new Track(48f,tracksPref[2],12));
		
	}
	
	/// <summary>
	/// 销毁passedTracks队列中的物件
	/// </summary>
	void destroyPassedTracks()
	{
		//循环检测链表，并销毁已经走过了的track
		for(int i=0;i<tracksList.Count;i++)
		{
			//检测track.transfrom.position.z<player.transform.position.z-two tracks
			Vector3 pos = tracksList[i].transform.position;
			// A piece is removed once its centre falls more than trackMaxLength+trackLength
			// (192) behind the player.
			if(pos.z < (player.transform.position.z - GameData.trackMaxLength-GameData.trackLength))
			{
				Destroy (tracksList[i].gameObject);
				tracksList.Remove(tracksList[i]);
				// Step back so the element that shifted into slot i is checked too.
				i--;
			}
		}	
	}
	
	
	/// <summary>
	/// 自动按上次结束的地方为参考，生成下一段track
	/// </summary>
	public void generateNextTrack()
	{
		destroyPassedTracks();
		
		//生成
		float dis = hasTracksDistance - player.transform.position.z;
		if(dis<=100)
		{
			vector=Vector3.zero;
			// Centres are half of each length apart. At the start both indices are 0 (length 144),
			// so the first centre is -60+72+72=84.
			hasTracksDistance += tracks[preUsedTrackIndex].length/2+tracks[curUsedTrackIndex].length/2;
			
			vector.z=hasTracksDistance;
			preUsedTrackIndex = curUsedTrackIndex;
			
			ceateTrack(vector);
			
		}
		
	}
	
	void ceateTrack(Vector3 vector)
	{
		//在Z轴上生成track
		GameObject track = Instantiate(tracks[curUsedTrackIndex].trackPref, vector, Quaternion.identity) as GameObject;
		tracksList.Add(track);
		
		//判断curUsedTrackIndex 长度是否可以下一个使用类型
		if(tracks[curUsedTrackIndex].curCount>=tracks[curUsedTrackIndex].repeatCount)
		{
			//如果是，则当前track计数置为0
			//curUsedTrackIndex置为下一个
			tracks[curUsedTrackIndex].setCurCount(0);
			curUsedTrackIndex++;
			// After the last entry, the sequence wraps to the first.
			if(curUsedTrackIndex == tracks.Count)
			{
				curUsedTrackIndex = 0;
			}
		}
		else
		{
			tracks[curUsedTrackIndex].addCurCount();
		}
	}
	
	public void destroyAllTracks()
	{
		// The i--,i++ step leaves i at 0, so each pass removes the first piece until the list is
		// empty.
		for(int i=0;i<tracksList.Count;i--,i++)
		{
			Destroy (tracksList[i].gameObject);
			tracksList.Remove(tracksList[i]) ;
		}
		
		for(int i=0;i<tracks.Count;i++)
		{
			tracks[i].setCurCount(0);
		}
		curUsedTrackIndex = 0;
		preUsedTrackIndex = 0;
		hasTracksDistance = -60f;
		
	}
}

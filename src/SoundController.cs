/*
 * Keeps one AudioSource per game sound and plays or stops it when a named Messenger event arrives.
 * Start must run before any event is sent, because it adds each source, sets its clip and volume,
 * and registers its handler. The three gear sources loop and are started or stopped by a bool
 * argument; the rest play once per trigger. Every handler returns at once when GameData.isSound is
 * false.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	
	public AudioClip gearNormal;
	private AudioSource 	          GNAudio;
	public AudioClip gearUp;
	private AudioSource 	         GUAudio;
	public AudioClip gearDown;
	private AudioSource 	          GDAudio;
	public AudioClip crash;
	private AudioSource 	          crashAudio;
	public AudioClip click;
	private AudioSource 	           clickAudio;
	public AudioClip startMotoMusic;
	private AudioSource  startMotoAudio;
	
	public AudioClip shiGuangZhiLunMusic;
	private AudioSource  shiGuangZhiLunAudio;
	public AudioClip liZiPaoMusic;
	private AudioSource  liZiPaoAudio;
	public AudioClip baoZhaMusic;
	private AudioSource  baoZhaAudio;
	public AudioClip getDiamondsMusic;
	private AudioSource  getDiamondsAudio;
	public AudioClip changeRoadMusic;
	private AudioSource  changeRoadAudio;
	
	/// <summary>
	/// the gear normal volume.
	/// </summary>
	private float GNVolume 		  = 		1f;
	/// <summary>
	/// the gear up volume.
	/// </summary>
	private float GUVolume 		  = 		0.5f;
	/// <summary>
	/// the gear down volume.
	/// </summary>
	private float GDVolume 		  = 		1f;
	/// <summary>
	/// the crash volume.
	/// </summary>
	private float crashVolume 		  = 		1f;
	
	private	float clickVolume = 1f;
	
	private	float startMotoVolume = 1f;
	private	float shiGuangZhiLunVolume = 1f;
	private	float liZiPaoVolume = 1f;
	private	float baoZhaVolume = 1f;
	private	float getDiamondsVolume = 1f;
	private	float changeRoadVolume = 1f;
	
	void Start () 
	{
		//给游戏物体添加一个AudioSource组建，应该在Start里面算播放的音效源，在必要的时候更改其song属性
		GNAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		// Gear sounds loop, so they keep playing until a false message stops them.
		GNAudio.loop = true;
		GNAudio.playOnAwake = false;
		GNAudio.clip = gearNormal;
		GNAudio.volume = GNVolume;
		// PlayGearNormal receives the bool that says whether to start or stop.
		Messenger<bool>.AddListener("PlayGearNormal",PlayGearNormal);
		
		GUAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		GUAudio.loop = true;
		GUAudio.playOnAwake = false;
		GUAudio.clip = gearUp;
		// Gear-up plays at half volume (0.5); every other source uses 1.
		GUAudio.volume = GUVolume;
		Messenger<bool>.AddListener("PlayGearUp",PlayGearUp);
		
		GDAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		GDAudio.loop = true;
		GDAudio.playOnAwake = false;
		GDAudio.clip = gearDown;
		GDAudio.volume = GDVolume;
		Messenger<bool>.AddListener("PlayGearDown",PlayGearDown);
		
		crashAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		// Crash and the sources after it play once per trigger.
		crashAudio.loop = false;
		crashAudio.playOnAwake = false;
		crashAudio.clip = crash;
		crashAudio.volume = crashVolume;
		Messenger.AddListener("PlayCrash",PlayCrash);
		//Stop the gameplay audio
		Messenger.AddListener("StopGamePlayAudio",StopGamePlayAudio);
		
		clickAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		clickAudio.loop = false;
		clickAudio.playOnAwake = false;
		clickAudio.clip = click;
		clickAudio.volume = clickVolume;
		// Registered under the event name "clickAudio", not under the method name.
		Messenger.AddListener("clickAudio",PlayClick);
		
		//启动
		startMotoAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		startMotoAudio.loop = false;
		startMotoAudio.playOnAwake = false;
		startMotoAudio.clip = startMotoMusic;
		startMotoAudio.volume = startMotoVolume;
		Messenger.AddListener("StartMotoAudio",StartMotoAudio);
		
		shiGuangZhiLunAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		shiGuangZhiLunAudio.loop = false;
		shiGuangZhiLunAudio.playOnAwake = false;
		shiGuangZhiLunAudio.clip = shiGuangZhiLunMusic;
		shiGuangZhiLunAudio.volume = shiGuangZhiLunVolume;
		Messenger.AddListener("PlayShiGuangZhiLunMusic",PlayShiGuangZhiLunMusic);
		
		liZiPaoAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		liZiPaoAudio.loop = false;
		liZiPaoAudio.playOnAwake = false;
		liZiPaoAudio.clip = liZiPaoMusic;
		liZiPaoAudio.volume = liZiPaoVolume;
		Messenger.AddListener("PlayLiZiPaoMusic",PlayLiZiPaoMusic);

		baoZhaAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		baoZhaAudio.loop = false;
		baoZhaAudio.playOnAwake = false;
		baoZhaAudio.clip = baoZhaMusic;
		baoZhaAudio.volume = baoZhaVolume;
		Messenger.AddListener("PlayBaoZhaMusic",PlayBaoZhaMusic);

		getDiamondsAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		getDiamondsAudio.loop = false;
		getDiamondsAudio.playOnAwake = false;
		getDiamondsAudio.clip = getDiamondsMusic;
		getDiamondsAudio.volume = getDiamondsVolume;
		Messenger.AddListener("PlayGetDiamondsMusic",PlayGetDiamondsMusic);
		
		changeRoadAudio = gameObject.AddComponent("AudioSource") as AudioSource;
		changeRoadAudio.loop = false;
		changeRoadAudio.playOnAwake = false;
		changeRoadAudio.clip = changeRoadMusic;
		changeRoadAudio.volume = changeRoadVolume;
		// This is the only handler that takes a float argument.
		Messenger<float>.AddListener("PlayChangeRoadsMusic",PlayChangeRoadsMusic);
		
	}
	
	public void PlayGearNormal(bool play)
	{
		// This gate comes first, so a stop request is also ignored while sound is off.
		if(!GameData.isSound)
		{
			return;
		}
		// The isPlaying checks let repeated messages through without side effects: a loop that is
		// already running is not restarted, and one that is already stopped is left alone.
		if(play)
		{
	   	 if(!GNAudio.isPlaying)
			{
		   	  GNAudio .Play();
			}
		}
		else
		{
			if(GNAudio.isPlaying)
			{
		   	  GNAudio .Stop();
			}
		}
			
		
	}
	
	public void PlayGearUp(bool play)
	{
		if(!GameData.isSound)
		{
			return;
		}
		if(play)
		{
			if(!GUAudio.isPlaying)
			{
			GUAudio.Play();
			}
		}
		else
		{
			if(GUAudio.isPlaying)
			{
			GUAudio.Stop();
			}
		}
	
		
	}
	
	public void PlayGearDown(bool play)
	{
	  if(!GameData.isSound)
		{
			return;
		}
		if(play)
		{
			if(!GDAudio.isPlaying)
			{
		  	  GDAudio.Play();
			}
		}
		else
		{
			if(GDAudio.isPlaying)
			{
		  	  GDAudio.Stop();
			}
		}
	}
	
	public void PlayCrash()
	{
		if(!GameData.isSound)
		{
			return;
		}
		// Starts the crash sound, then silences all three gear loops.
		crashAudio.Play();
		// Stopping goes through the gear handlers, so each one stops its source only if it is
		// playing.
		PlayGearDown(false);
		PlayGearUp(false);
		PlayGearNormal(false);
	}
	
	public void StopGamePlayAudio()
	{
		if(!GameData.isSound)
		{
			return;
		}
		// Stops the gears the same way PlayCrash does, without playing a crash sound.
		PlayGearDown(false);
		PlayGearUp(false);
		PlayGearNormal(false);
	}
	
	public void PlayClick()
	{
		if(!GameData.isSound)
		{
			return;
		}
		// Play restarts this clip from the beginning if it is still playing, unlike
		// PlayShiGuangZhiLunMusic.
		clickAudio.Play();
	}
	
	public void StartMotoAudio()
	{
		if(!GameData.isSound)
		{
			return;
		}
		
		startMotoAudio.Play();
	}
	
	public void PlayShiGuangZhiLunMusic()
	{
		if(!GameData.isSound)
		{
			return;
		}
		// Skips Play while the clip is playing, so overlapping triggers do not restart it.
		if(!shiGuangZhiLunAudio.isPlaying)
		{
		shiGuangZhiLunAudio.Play();
		}
	}
	
	public void PlayLiZiPaoMusic()
	{
		if(!GameData.isSound)
		{
			return;
		}
		// liZiPao, baoZha, getDiamonds and startMoto also restart on each trigger.
		liZiPaoAudio.Play();
	}
	
	public void PlayBaoZhaMusic()
	{
		if(!GameData.isSound)
		{
			return;
		}
		baoZhaAudio.Play();
	}
	
	public void PlayGetDiamondsMusic()
	{
		if(!GameData.isSound)
		{
			return;
		}
		getDiamondsAudio.Play();
	}
	
	public void PlayChangeRoadsMusic(float len)
	{
		if(!GameData.isSound)
		{
			return;
		}
		changeRoadAudio.Play();
		Vector3 pos = changeRoadAudio.transform.position;
		pos.z = len;
	}
}

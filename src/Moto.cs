/*
 * Drives the player's bike and most of a run. Awake finds the camera, track, GUI and car managers
 * by object name and registers this object with them. Each Update reads touch and mouse into
 * bPressScreen and advances cars during play or game over. During play only, it also steers by
 * keys and tilt, accelerates or decelerates, moves forward, keeps the camera a fixed z behind,
 * scores, extends the track, fires queued items, times the car freeze and raises the speed tier. A
 * collision ends the run once, and startGame or rePlay reset it.
 */
using UnityEngine;

public class Moto : MonoBehaviour {

	/// <summary>
	/// Held state: true from a touch or left-button press until its release. Mouse events are
	/// checked after touches, so they have the final word within a frame.
	/// </summary>
	public bool bPressScreen;

	/// <summary>
	/// Forward speed in units per second. Grenade and ParticleBomb read it so they travel with the
	/// bike.
	/// </summary>
	public float forwardMoveSpeed;
	
	private GameObject mainCamera;
	private Vector3 beginPos;
	/// <summary>
	/// The z gap captured in Start. Update keeps the camera exactly this far behind.
	/// </summary>
	private float distancePlayerAndCamera;
	
	public float score;
	/// <summary>
	/// A bonus added once by the next calculateScore and then cleared.
	/// </summary>
	public int passedCarScore;
	/// <summary>
	/// Seconds the screen has been held continuously. It sets the score multiplier and is cleared
	/// by speedDown.
	/// </summary>
	public float speedUpTime;

	public GameObject grenade;
	private bool bGrenade;
	
	public GameObject particleBomb;
	private bool bParticleBomb;
	
	private bool bWheelTime;
	
	public GameObject wheelTime;
	
	private TrackManager trackManager;
	private CarManager carManager;
	

	public Renderer[] weiqiSmallRender;
	
	public Renderer[] weiqiBigRender;
	
	private float setupMotoTime;
	
	public float gameOverPassedTime;
	
	/// <summary>
	/// These are the tier-0 speed bounds. adjustSpeed raises them as z grows, and resetRun puts
	/// 16.8 and 28 back.
	/// </summary>
	private float maxSpeed = 28;
	private float acceleration = 5;
	private float normalSpeed = 16.8f;
	
	private float rotateAngle = 4.0f;
	private float rotateZAngle = 5.5f;
	private float perSRotateZAngle = 14f;
	private float perSRotateAngle2 = 8f;
	
	private float beginRotateAcceleration = 0.03f;
	
	private float lrMoveSpeed = 3.0f;
	private float lrMoveSpeed_pc = 2.0f;
	
	public float playTime;
	public float playDistance;
	/// <summary>
	/// Index 0 marks the highest tier (z over 12800) and index 3 the lowest (z over 400). Each
	/// index is set at most once per run.
	/// </summary>
	public bool[] isDoSpeedUp = new bool[4];
	
	public int doSpeedUpIndex = 3;
	
	public int timesScore = 1;
	
	/// <summary>
	/// Scratch values shared by several methods. Each method assigns the parts it uses before
	/// reading them.
	/// </summary>
	private Vector3 vector = new Vector3();
	private Quaternion qn = new Quaternion();
	
	/// <summary>
	/// Looks up Main Camera, _TrackManager, _GameGUI and _CarManager by name, and a missing one
	/// throws. The bike is stored in TrackManager, GameGUI and CarManager's static fields. Setting
	/// preZ here makes the first score step start from the spawn point.
	/// </summary>
	private void Awake(){
		mainCamera = GameObject.Find("Main Camera");
		beginPos = transform.position;
		
		preZ = beginPos.z;
		
		trackManager = GameObject.Find("_TrackManager").GetComponent<TrackManager>();
		
		trackManager.player = gameObject;
		
		GameGUI guiScript = GameObject.Find("_GameGUI").GetComponent<GameGUI>();
		guiScript.playerJs = this;
		
		carManager = GameObject.Find("_CarManager").GetComponent<CarManager>();
		
		
		CarManager.player = gameObject.transform;
		CarManager.moto = this;
		
	}
	
	/// <summary>
	/// Thresholds are checked from highest to lowest, and the flags let each tier fire once. For
	/// example, at z 401 the lowest tier sets normal 19.6, max 33.6 and car speed 14. Speed itself
	/// is left alone: speedDown snaps up to a raised normalSpeed, and speedUp climbs toward the new
	/// maxSpeed.
	/// </summary>
	public void adjustSpeed(){
		if(transform.position.z > 12800 && !isDoSpeedUp[0]){
			isDoSpeedUp[0] = true;
			normalSpeed = 28f;
			maxSpeed = 50.4f;
			CarManager.carSpeed = 22.4f;
			
		}else if(transform.position.z > 3200 && !isDoSpeedUp[1]){
			isDoSpeedUp[1] = true;
			normalSpeed = 25.2f;
			maxSpeed = 44.8f;
			CarManager.carSpeed = 19.6f;
		}else if(transform.position.z > 1000 && !isDoSpeedUp[2]){
			isDoSpeedUp[2] = true;
			normalSpeed = 22.4f;
			maxSpeed = 39.2f;
			CarManager.carSpeed = 16.8f;
		}else if(transform.position.z > 400 && !isDoSpeedUp[3]){
			isDoSpeedUp[3] = true;
			normalSpeed = 19.6f;
			maxSpeed = 33.6f;
			CarManager.carSpeed = 14f;
		}
	}
	
	// Use this for initialization
	void Start () {
		// Runs after Awake has found the camera, so the offset reflects the scene's placement of
		// both objects.
		distancePlayerAndCamera = transform.position.z - mainCamera.transform.position.z;
		setBWeiQi(true,false);
		setupMotoTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		// A Began touch sets the press flag and an Ended touch clears it. With several touches,
		// the last one in the list that changes phase this frame decides.
		for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began)
            {
				bPressScreen = true;
			}else if(touch.phase == TouchPhase.Ended){
				bPressScreen = false;
			}
		}

		
		if(Input.GetMouseButtonDown(0)){
        	bPressScreen = true;
		}
        else if(Input.GetMouseButtonUp(0)){
            bPressScreen = false;
		}
		
		// Cars keep updating after a crash. Everything below this point runs only while playing.
		if(GameData.gameState == GAMESTATE.GamePlay ||
		   GameData.gameState == GAMESTATE.GameOver){
			carManager.updateCarManager();
		}
		
		if(GameData.gameState != GAMESTATE.GamePlay){
			return;
		}
		
		// Key steering and tilt steering both run in the same frame. With no tilt, rotateRightNoE
		// also pulls the heading back toward neutral.
		if(Input.GetKey(KeyCode.A)){
			rotateLeftE();
		}else if(Input.GetKey(KeyCode.D)){
			rotateRightE();
		}
		
		// A dead zone of ±0.03 on acceleration.y. A negative tilt beyond it steers right, a
		// positive one steers left, and anything between only recenters.
		if(Input.acceleration.y <= -beginRotateAcceleration){
			rotateRightE2();
		}else if(Input.acceleration.y >= beginRotateAcceleration){
			rotateLeftE2();
		}else{
			rotateRightNoE();
		}
		
		
		// For the first 1.85 s after start, speed is not changed.
		if(Time.time -setupMotoTime >= 1.85f){
			if(bPressScreen){
				speedUp();
			}else{
				speedDown();
			}
		}
		
		
		
		
		vector = Vector3.forward * Time.deltaTime * forwardMoveSpeed;
		transform.Translate(vector);
		
		// The camera keeps its own x and y and follows only on z.
		vector = mainCamera.transform.position;
		vector.z = transform.position.z - distancePlayerAndCamera;
		mainCamera.transform.position = vector;
		
		
		calculateScore();
		
		
		trackManager.generateNextTrack();
		
		
		// Item flags are raised by the set methods and consumed here, so a queued item fires on
		// the first frame of play and at most once per frame.
		if(bParticleBomb){
			shootParticleBomb();
			bParticleBomb = false;
		}
		
		if(bGrenade){
			throwGrenade();
			bGrenade = false;
		}
		
		
		// Once GameData.wheelTimeTime seconds have passed, the cars are released again.
		if(bWheelTime){
			wheelTimeHasPassedTime += Time.deltaTime;
			if(wheelTimeHasPassedTime >= GameData.wheelTimeTime){
				bWheelTime = false;
				
				carManager.setMove(true);
			}
		}
		
		adjustSpeed();
		
		
	}
	
	
	
	private float preZ;
	/// <summary>
	/// Adds distance gained since the last call times the multiplier, plus any banked car bonus.
	/// For example, a 0.5 step at timesScore 3 with a bonus of 10 adds 11.5.
	/// </summary>
	public void calculateScore(){
		score += (transform.position.z - preZ) * timesScore;
		score += passedCarScore;
		
		passedCarScore = 0;
		preZ = transform.position.z;
	}
	
	
	/// <summary>
	/// The multiplier is speedUpTime × 0.5, truncated and clamped to 1–5: 4 s held gives 2, and 10
	/// s or more gives 5. Speed rises by 5 per second and is pinned to maxSpeed once it reaches it.
	/// The broadcasts select the gear-up sound.
	/// </summary>
	public void speedUp(){
		setBWeiQi(false,true);
		
		speedUpTime += Time.deltaTime;
		timesScore = Mathf.Clamp((int)(speedUpTime * 0.5f),1,5);
		
		if(forwardMoveSpeed < maxSpeed){
			forwardMoveSpeed += acceleration * Time.deltaTime;
		}else{
			forwardMoveSpeed = maxSpeed;
		}
		Messenger<bool>.Broadcast("PlayGearUp", true);
		Messenger<bool>.Broadcast("PlayGearNormal", false);
		Messenger<bool>.Broadcast("PlayGearDown", false);
		Messenger.Broadcast("SpeedUp");
	}
	
	/// <summary>
	/// Resets the multiplier to 1 and drops speed by 5 per second toward normalSpeed. At or below
	/// normalSpeed, it pins to that value and selects the normal gear sound instead of gear-down.
	/// </summary>
	public void speedDown(){
		setBWeiQi(true,false);
		
		speedUpTime = 0;
		timesScore = 1;
		
		if(forwardMoveSpeed > normalSpeed){
			forwardMoveSpeed -= acceleration * Time.deltaTime;
			Messenger<bool>.Broadcast("PlayGearUp", false);
			Messenger<bool>.Broadcast("PlayGearNormal", false);
			Messenger<bool>.Broadcast("PlayGearDown", true);
			
		}else{
			Messenger<bool>.Broadcast("PlayGearUp", false);
			Messenger<bool>.Broadcast("PlayGearNormal", true);
			Messenger<bool>.Broadcast("PlayGearDown", false);
			forwardMoveSpeed = normalSpeed;
		}
		Messenger.Broadcast("SpeedDown");
	}
	
	/// <summary>
	/// Turns toward TrackManager's left pose at a rate of 2 × deltaTime with pitch zeroed, then
	/// slides left at lrMoveSpeed_pc, which is 2 units per second.
	/// </summary>
	public void rotateLeftE(){
		qn = transform.rotation;
		qn = Quaternion.Slerp(qn, trackManager.MotoRotationToL.rotation,Time.deltaTime * 2f);
		vector = qn.eulerAngles;
		vector.x = 0;
		transform.eulerAngles = vector;
		
		vector = transform.position;
		vector.x -= Time.deltaTime * lrMoveSpeed_pc;
		transform.position = vector;
	}
	
	public void rotateRightE(){
		qn = transform.rotation;
		
		qn = Quaternion.Slerp(qn, trackManager.MotoRotationToR.rotation,Time.deltaTime * 2f);
		vector = qn.eulerAngles;
		vector.x = 0;
		transform.eulerAngles = vector;
		
		vector = transform.position;
		vector.x += Time.deltaTime * lrMoveSpeed_pc;
		transform.position = vector;
	}
	
	/// <summary>
	/// Only recenters the rotation, with no sideways movement.
	/// </summary>
	public void rotateRightNoE(){
		qn = transform.rotation;
		
		qn = Quaternion.Slerp(qn, trackManager.MotoRotationToNo.rotation,Time.deltaTime * 2f);
		vector = qn.eulerAngles;
		vector.x = 0;
		transform.eulerAngles = vector;
	}
	
	/// <summary>
	/// Sideways speed follows the tilt: clamp(acc.y × 3 × 7, 0.3, 3). For example, acc.y 0.1 gives
	/// 2.1 units per second, and at the 0.03 threshold it gives 0.63.
	/// </summary>
	public void rotateLeftE2(){
		qn = transform.rotation;
		qn = Quaternion.Slerp(qn, trackManager.MotoRotationToL.rotation,Time.deltaTime * 2f);
		vector = qn.eulerAngles;
		vector.x = 0;
		transform.eulerAngles = vector;
		
		float moveX = Mathf.Clamp(Input.acceleration.y * lrMoveSpeed * 7f,0.3f,lrMoveSpeed);
		vector = transform.position;
		vector.x -= Time.deltaTime * moveX;
		transform.position = vector;
	}
	
	
	/// <summary>
	/// Mirrors rotateLeftE2, using the negated tilt so that a negative acc.y gives a positive
	/// speed.
	/// </summary>
	public void rotateRightE2(){
		qn = transform.rotation;
		qn = Quaternion.Slerp(qn, trackManager.MotoRotationToR.rotation,Time.deltaTime * 2f);
		vector = qn.eulerAngles;
		vector.x = 0;
		transform.eulerAngles = vector;
		
		float moveX = Mathf.Clamp(-Input.acceleration.y * lrMoveSpeed * 7f,0.3f,lrMoveSpeed);
		vector = transform.position;
		vector.x += Time.deltaTime * moveX;
		transform.position = vector;
	}
	
	public void showWA(){
		U3DCallAndroid.showWallAd();
	}
	
	/// <summary>
	/// Rotates through three outcomes by retryCount mod 3: 0 shows a pop ad, 1 shows a wall ad
	/// after 0.8 s, and 2 shows a rating dialog only while playGameCount is at most 4. For example,
	/// retryCount 5 gives 2. Both counters rise on every call.
	/// </summary>
	public void callShowWallAd(){
		int val = GameData.retryCount % 3;
		if(val == 0){
			U3DCallAndroid.showPopAd();
		}else if(val == 1){
			Invoke("showWA",0.8f);
		}else if(GameData.playGameCount <= 4){
			U3DCallAndroid.showMsgDialog(GameData.gameName,
				"If you like the game, please help me rate 5 stars, Thanks for your support.",
				"3","Rate","Cancel");
		}
		++GameData.retryCount;
		++GameData.playGameCount;
	}
	
	
	
	void OnCollisionEnter (Collision collision) {
		Debug.Log(""+collision.collider.name);
		
		//when shoot particle bomb , make no sense of the player to gameover
		if("ParticleBomb".Equals(collision.collider.name) ||
			"Grenade".Equals(collision.collider.name)){
			return;
		}
		
		// Makes the crash logic run once per run, since later hits arrive with the state already
		// GameOver.
		if(GameData.gameState == GAMESTATE.GameOver){
			return;
		}
		
		gameOverPassedTime = Time.time;
		playTime = Time.time - setupMotoTime;
		
		playDistance = transform.position.z - beginPos.z;
		
		GameData.gameState = GAMESTATE.GameOver;
		
		// Gravity, a 90° roll around forward and a push of (0, -10, 100) make the bike fall over.
		// The ad logic follows 2.5 s later.
		rigidbody.useGravity = true;
		
		Messenger.Broadcast("PlayCrash");
		
		GameData.saveScore(score);
		
		vector.x = 0;
		vector.y = -10;
		vector.z = 100;
		transform.Rotate(Vector3.forward,90);
		
		rigidbody.AddForce(vector);
		
		Invoke("callShowWallAd",2.5f);
	}
	
	
	/// <summary>
	/// Same as startGame, but it also turns gravity back off after a crash.
	/// </summary>
	public void rePlay(){
		
		rigidbody.useGravity = false;
		transform.position = beginPos;
		transform.rotation = Quaternion.identity;
		resetRun();
		
		carManager.destroyAllCars();
		trackManager.destroyAllTracks();
		
		GameData.gameState = GAMESTATE.GamePlay;
		Messenger<bool>.Broadcast("PlayGearNormal",true);
	}
	
	public void startGame(){
		transform.position = beginPos;
		transform.rotation = Quaternion.identity;
		resetRun();
		
		carManager.destroyAllCars();
		trackManager.destroyAllTracks();
		
		GameData.gameState = GAMESTATE.GamePlay;
		Messenger<bool>.Broadcast("PlayGearNormal", true);
	}
	
	/// <summary>
	/// Puts score, speed tier and start time back to a new run's values.
	/// </summary>
	private void resetRun(){
		preZ = beginPos.z;
		score = 0;
		isDoSpeedUp = new bool[4];
		doSpeedUpIndex = 3;
		normalSpeed = 16.8f;
		maxSpeed = 28;
		forwardMoveSpeed = normalSpeed;
		setupMotoTime = Time.time;
	}
	
	public void destroyAll(){
		carManager.destroyAllCars();
		trackManager.destroyAllTracks();
	}
	
	/// <summary>
	/// A ratio to the current tier's cap; at the start it is 16.8 / 28 = 0.6.
	/// </summary>
	public float getSpeedPercentage(){
		return forwardMoveSpeed / maxSpeed;
	}
	
	
	/// <summary>
	/// Spawns 2 units above the bike and pushes the grenade up and forward with (0, 280, 600).
	/// </summary>
	public void throwGrenade(){
		
		vector = transform.position;
		vector.y += 2.0f;
		
		GameObject fireClone = Instantiate(grenade, vector, Quaternion.identity) as GameObject;
		
		vector.x = 0;
		vector.y = 280;
		vector.z = 600;
		fireClone.rigidbody.AddForce(vector);
	}
	
	/// <summary>
	/// Spends and saves one grenade now, and the throw happens on the next playing frame. With a
	/// count of zero, nothing happens.
	/// </summary>
	public void setThrowGrenade(){
		if(GameData.grenadeCount > 0){
			bGrenade = true;
			GameData.saveGrenade(--GameData.grenadeCount);
		}
	}
	
	
	
	public void shootParticleBomb(){
		vector = transform.position;
		vector.y = 0.63f;
		vector.z += 2f;
		
		GameObject fireClone = Instantiate(particleBomb, vector, Quaternion.identity) as GameObject;
		
		vector.x = 0;
		vector.y = 0;
		vector.z = 600;
		fireClone.rigidbody.AddForce(vector);
	}
	
	/// <summary>
	/// Spends and saves one bomb only when the count is above zero, and the shot fires on the next
	/// playing frame.
	/// </summary>
	public void setShootParticleBomb(){
		if(GameData.particleBombCount > 0){
			Messenger.Broadcast("PlayLiZiPaoMusic");
			bParticleBomb = true;
			GameData.saveParticleBomb(--GameData.particleBombCount);
		}
	}
	
	private float wheelTimeHasPassedTime ;
	
	/// <summary>
	/// Spawns the effect 10 units ahead and freezes cars. Calling it again while active spends
	/// another charge and restarts the timer at 0.
	/// </summary>
	public void startWheelTime(){
		if(GameData.wheelTimeCount > 0){
			Messenger.Broadcast("PlayShiGuangZhiLunMusic");
			vector = transform.position;
			vector.y = 0.63f;
			vector.z += 10f;
			
			Instantiate(wheelTime, vector, Quaternion.identity);
			
			wheelTimeHasPassedTime = 0;
			
			bWheelTime = true;
			
			carManager.setMove(false);
			
			GameData.saveWheelTime(--GameData.wheelTimeCount);
		}
	}
	
	/// <summary>
	/// Enables one renderer set and disables the other. The small set shows while cruising and the
	/// big set while accelerating.
	/// </summary>
	public void setBWeiQi(bool bsmall,bool bbig){
		for (int i = 0; i < weiqiSmallRender.Length; i++)
		{
			weiqiSmallRender[i].renderer.enabled = bsmall;
		}
		
		for (int i = 0; i < weiqiBigRender.Length; i++)
		{
			weiqiBigRender[i].renderer.enabled = bbig;
		}
	}
	
	
	
	/// <summary>
	/// Nudges each direct child forward at 3 units per second, skipping those whose names end in
	/// "_role".
	/// </summary>
	public void crashMoveForwardAlitte(){
		foreach(Transform t in transform){
			if(t.name.EndsWith("_role"))continue;
			t.Translate(Vector3.forward * Time.deltaTime * 3f);
		}		
	}
}

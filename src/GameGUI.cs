/*
 * Runs the game's 2D screens through Unity's immediate-mode GUI: main menu, bike selection,
 * in-play HUD, pause, game over, the props shop with its buy dialog, and the diamonds shop. Start
 * converts the layout rectangles from a 480×800 design canvas to the real screen, finds the two
 * cameras and the scene's placeholder player, and removes that placeholder. Update records press
 * and release points into two static vectors. OnGUI calls drawGui, which switches on the shared
 * GameData.gameState; each screen draws its textures and tests the recorded release point against
 * button rectangles. A hit changes gameState, spawns or destroys bike objects, or updates
 * persistent GameData counters, while the purchase callbacks credit diamonds and flush GameData.
 */
using System;
using UnityEngine;
public class GameGUI : MonoBehaviour
{
/// <summary>
/// Bike component read by the HUD and game-over screens for score, speed, play time, distance and
/// speed-up state. Prop buttons and the crash animation also act on it.
/// </summary>
public Moto playerJs;
	
	/// <summary>
	/// Ratios of the real screen size to the 480×800 design canvas. They are set once in Start, and
	/// every adjust method multiplies design coordinates by them.
	/// </summary>
	public float scaleX;
	public float scaleY;
	public GUISkin myGuiSkin;
	/// <summary>
	/// Component on the same GameObject whose adjust methods run in Start only when the device
	/// language is not Chinese.
	/// </summary>
	GameGUIEN gameGuiEn;
	/// <summary>
	/// Bike prefabs. The preview uses selectedMotoIndex and the played bike uses
	/// GameData.indexMoto; both can range from 0 to 7, so the array needs at least eight entries.
	/// </summary>
	public GameObject[] motos;
	/// <summary>
	/// Which shop item the buy dialog is for: 1 grenade, 2 particle bomb, 3 wheel time. It is set
	/// by the shop's price buttons and read by buyProps and the description label.
	/// </summary>
	int buyIndex;
	/// <summary>
	/// World position where the rotating preview bike is spawned on the selection screen.
	/// </summary>
	Vector3 selectMotoVec3=new Vector3(-294.2549f,0.5747325f,-312.4192f);
	
	/// <summary>
	/// Spawn point for each play run, copied in Start from the scene's "Player" object before that
	/// object is destroyed.
	/// </summary>
	Vector3 motoBeginPos=new Vector3();
	Camera selectMotoCamera;
	Camera gameCamera;
	/// <summary>
	/// The preview instance shown on the selection screen. At most one exists, because
	/// goToSelectMoto and goToGamePlay destroy the old one first.
	/// </summary>
	GameObject selectedShowMoto;
	/// <summary>
	/// Index the selection arrows move through. It wraps between 0 and 7 and is seeded from
	/// GameData.indexMoto when the screen opens.
	/// </summary>
	int selectedMotoIndex = 0;
	/// <summary>
	/// The bike instance currently being played. goToGamePlay tears it down before spawning a new
	/// one.
	/// </summary>
	GameObject playMoto;
	/// <summary>
	/// Records which screen opened the shop. The close buttons compare it against the GAMESTATE
	/// value 0 to decide between restarting play and returning to the menu.
	/// </summary>
	GAMESTATE shopFromPage;
	/// <summary>
	/// Device tilt on the y axis, refreshed every Update.
	/// </summary>
	public float accelerationy;
			
	/// <summary>
	/// Main camera position captured in Start, restored at the start of each run so the camera does
	/// not keep its last-run position.
	/// </summary>
	Vector3 mainCameraPos=new Vector3();
			
	/// <summary>
	/// Static press point in GUI coordinates, used only to draw buttons in their pressed look. It
	/// is reset to (0,0) on release.
	/// </summary>
	public static Vector2 touchDownPosition = new Vector2();
	/// <summary>
	/// Static release point that acts as a click. inButtonRect zeroes it on a hit, so one release
	/// triggers at most one button and does not fire again on later GUI passes.
	/// </summary>
	public static Vector2 touchUpPosition = new Vector2();
	Rect msgRect=new Rect();
	/// <summary>
	/// Text typed into the buy dialog's quantity field. It is kept between openings of the dialog
	/// and parsed by buyProps.
	/// </summary>
	string inputBuyCountStr=string.Empty;
	/// <summary>
	/// Scratch rectangles reused across drawGui. drawButton and drawButton2 also write to rect, so
	/// its value after either call is not the value that was passed in.
	/// </summary>
	public Rect rect=new Rect();
	public Rect rect2=new Rect();
	/// <summary>
	/// Queue of pop-up messages. Purchase and prop handlers add to it, and OnGUI draws it after the
	/// current screen.
	/// </summary>
	ShowMessage showMessage;
	//字母语言模式购买钻石和转入钻石价格和数值
	private static int Diamonds1 = 2000;
	/// <summary>
	/// Product key and diamond-amount pairs for non-Chinese payments. PaySuccess compares the
	/// incoming id string against each key and credits the matching amount.
	/// </summary>
	private static string KeyDiamonds1 = "2000";
	private static int Diamonds2 = 8000;
	private static string KeyDiamonds2 = "d8000";
	private static int Diamonds3 = 14000;
	private static string KeyDiamonds3 = "d14000";
	private static int Diamonds4 = 25000;
	private static string KeyDiamonds4 = "d25000";
	private static int Diamonds5 = 60000;
	private static string KeyDiamonds5 = "d60000";
	private static int Diamonds6 = 200000;
	private static string KeyDiamonds6 = "d200000";
	/// <summary>
	/// Payment id that PaySuccess treats like the first package, crediting Diamonds1.
	/// </summary>
	private static string MONISUCCESS = "android.test.purchased";

	/// <summary>
	/// Diamond cost per unit of each prop. The same constants feed the shop's price labels and the
	/// deduction in buyProps, so a change here updates both.
	/// </summary>
	private const int grenadePrice = 30;
	private const int particleBombPrice = 30;
	private const int wheelTimePrice = 20;

	/// <summary>
	/// Setup runs in a fixed order: screen scales, language-specific texts and layout, then
	/// per-screen rectangle scaling, then number-texture setup, then camera and player lookups.
	/// </summary>
	void Start 
	()
	{
		#region 非正式渠道校验,
		// A false result makes Start return before any scaling, camera lookup or message setup
		// below.
		if (!U3DCallAndroid.isValidPackage ()) {
			return;		
		}
		#endregion
		

		showMessage = new ShowMessage();
		
		
		// Example: a 720×1280 screen gives scaleX 1.5 and scaleY 1.6, so a design point (100, 200)
		// lands at (150, 320).
		scaleX = Screen.width / 480f;
		scaleY = Screen.height / 800f;
		// The speed-up icon's upward drift in OnGUI is measured in screen pixels, so its
		// per-second distance is scaled by screen height as well.
		GameData.moveYPerSecond*=scaleY;
		gameGuiEn = this.GetComponent<GameGUIEN>();
		// The result also selects how PaySuccess interprets payment ids.
		isZhCN = U3DCallAndroid.isZhCN();
		if (!isZhCN)
		{ // eng
			// These English-mode adjustments run before this class's own adjust methods below.
			gameGuiEn.adjustMenuBegin();
			gameGuiEn.adjustShop();
			gameGuiEn.adjustSelectMoto();
			gameGuiEn.adjustGamePause();
			gameGuiEn.adjustGameOver();
			GameData.setEN();
		} else
		{ // zh
			GameData.setZhCN();
		}
		
		// Each adjust method multiplies its rectangles by the scales in place, so each must run
		// exactly once after scaleX and scaleY are set. A second call would scale the positions
		// twice.
		adjustGameMenu();
		adjustGamePause();
		adjustGameOver();
		adjustGamePlay();
		
		adjustGameShop();
		adjustGameBuy();
		adjustGameBuyDiamonds();
		adjustGameSelectMoto();
		
		// Digit-strip textures are set up with sizes in design pixels plus the scales. speedNumber
		// is given scaleY for both scale arguments, matching the dashboard it sits on, which is
		// also sized by scaleY only.
		number.init(numTexture,22, 20,32,scaleX,scaleY);
		calibration.init(calibrationTexture,12, 12,12,scaleX,scaleY);
		passedCarGetScoreNumber.init(passedCarGetScoreNumberTexture, 26, 18,34, scaleX, scaleY);
		XNumber.init(XNumberTexture, 26, 26, 30, scaleX, scaleY);
		diamondsCount.init(diamondsCountTexture, 17, 16, 22, scaleX, scaleY);
		speedNumber.init(speedNumberTexture, 16, 14, 22, scaleY, scaleY);
		#region 菜单切换
		// GameObject.Find returns null when no object has that name, so the cameras and "Player"
		// must exist in the scene or the GetComponent calls throw.
		GameObject sm = GameObject.Find("SelectMotoCamera");
		selectMotoCamera = sm.GetComponent<Camera>();
		sm = GameObject.Find("Main Camera");
		gameCamera = sm.GetComponent<Camera>();
		
		mainCameraPos=sm.transform.position;
		
		// The scene's player is used only as a spawn marker. Its position is stored and the object
		// destroyed, and play bikes are then instantiated from the motos prefabs.
		GameObject player= GameObject.Find("Player");
		motoBeginPos=player.transform.position;
		Destroy(player.gameObject);
		// The game opens on the selection camera with the gameplay camera off.
		switchCamera(true, false);
		#endregion
	}
	/// <summary>
	/// Enables the preview camera and the gameplay camera independently; callers pass exactly one
	/// true.
	/// </summary>
	void switchCamera(bool bSelectMotoCamera, bool bGameCamera)
	{
		selectMotoCamera.enabled = bSelectMotoCamera;
		gameCamera.enabled = bGameCamera;
	}
	/// <summary>
	/// Replaces the preview with a fresh instance of motos[index] and enters the selection state.
	/// The preview's driving script and colliders are disabled so it only spins in place under
	/// Update.
	/// </summary>
	void goToSelectMoto(int index)
	{
		GameData.gameState = GAMESTATE.GameSelectMoto;
		// Any earlier preview is destroyed first, so switching bikes never leaves two previews on
		// screen.
		if (selectedShowMoto)
		{
			Destroy(selectedShowMoto.gameObject);
			selectedShowMoto = null;
		}
		
		selectedShowMoto = Instantiate(motos[index], selectMotoVec3, Quaternion.identity) as GameObject;
		// Both the Moto script and the colliders are turned off on the preview instance.
		selectedShowMoto.GetComponent<Moto>().setBWeiQi(false, true);
		selectedShowMoto.GetComponent<Moto>().enabled = false;
		selectedShowMoto.GetComponent<BoxCollider>().enabled = false;
		// Child objects named "GameObject" carry their own BoxCollider, which is disabled too.
		foreach (Transform t in selectedShowMoto.transform)
		{
			if (t.name.Equals("GameObject"))
			{
				t.GetComponent<BoxCollider>().enabled = false;
			}
		}
		// The preview is only visible through the selection camera.
		switchCamera(true, false);
		Messenger.Broadcast("clickAudio");
	}
	/// <summary>
	/// Starts a run: clears any preview and previous bike, switches to the gameplay camera, spawns
	/// the chosen prefab at the stored start point and resets the camera. Used from the selection
	/// screen, pause retry, game-over retry and shop close.
	/// </summary>
	void goToGamePlay()
	{
		if (selectedShowMoto)
		{
			// Unity's Destroy takes effect only at the end of the frame, so the object is first
			// moved far away to take it out of view and reach immediately.
			selectedShowMoto.gameObject.transform.position = new Vector3(10000, 0, 0);
			Destroy(selectedShowMoto.gameObject);
			selectedShowMoto = null;
		}
		if (playMoto)
		{
			playMoto.gameObject.transform.position = new Vector3(10000, 0, 0);
			
			// The old bike's own cleanup runs before its GameObject is destroyed.
			playMoto.GetComponent<Moto>().destroyAll();
			
			Destroy(playMoto.gameObject);
			playMoto = null;
		}
		switchCamera(false, true);
		Messenger.Broadcast("StartMotoAudio");
		// The prefab comes from the saved GameData.indexMoto, not from selectedMotoIndex, so the
		// selection screen saves the index before calling here.
		playMoto = Instantiate(motos[GameData.indexMoto], motoBeginPos, Quaternion.identity) as GameObject;
		// The new instance gets the same name as the scene placeholder that Start found by name.
		playMoto.name = "Player";
		gameCamera.transform.position = mainCameraPos;
		GameData.gameState = GAMESTATE.GamePlay;
	}
	/// <summary>
	/// Gathers input each frame for OnGUI, spins the preview on the selection screen and maps the
	/// Escape/Tab key to a back action per state.
	/// </summary>
	void Update
	()
	{
		//得到触摸点
		for (int i = 0; i < Input.touchCount; i++)
		{
			// With several touches, the last one to begin or end in this frame wins.
			Touch singleTouch = Input.GetTouch(i);
			if (singleTouch.phase == TouchPhase.Began)
			{
				// The press point drives pressed-button visuals, and the release point below
				// drives clicks.
				touchDownPosition = singleTouch.position;
			} else if (singleTouch.phase == TouchPhase.Ended)
			{
				touchDownPosition.x = 0;
				touchDownPosition.y = 0;
				touchUpPosition = singleTouch.position;
			}
		}
		// Mouse input is handled after touches, so on devices with both, a mouse press or release
		// in the same frame overwrites the touch values.
		if (Input.GetMouseButtonDown(0))
		{ // pressed
			touchDownPosition = Input.mousePosition;
			// Input.mousePosition has its origin at the bottom-left while GUI rectangles use the
			// top-left, so y is flipped. Example: on an 800-pixel-high screen, mouse y 700 becomes
			// GUI y 100.
			touchDownPosition.y = Screen.height - touchDownPosition.y;
		} else if (Input.GetMouseButtonUp(0))
		{ // released
			
			// Clearing the press point ends the pressed look, and the release point becomes the
			// click consumed by inButtonRect.
			touchDownPosition.x = touchDownPosition.y = 0;
			touchUpPosition = Input.mousePosition;
			touchUpPosition.y = Screen.height - touchUpPosition.y;
		}
		
		
		accelerationy=Input.acceleration.y;
		
			
		// The preview spins only while the selection screen is active, at 1 unit per second scaled
		// by frame time.
		if (selectedShowMoto && GameData.gameState == GAMESTATE.GameSelectMoto)
		{
			selectedShowMoto.transform.RotateAroundLocal(Vector3.up, 1f * Time.deltaTime);
		}
		
		// Maps the back key onto the state machine: pause ↔ play, and game over, selection and
		// both shop screens go to the menu.
		if (Input.GetKeyDown(KeyCode.Escape) ||
			Input.GetKeyDown(KeyCode.Tab))
		{
			switch (GameData.gameState)
			{
				// The buy dialog ignores the back key; it closes through its own close area.
				case GAMESTATE.GameBuy:
					break;
				case GAMESTATE.GameMenu:
					// On the main menu the back key only shows an ad and leaves the state
					// unchanged.
					U3DCallAndroid.showWallAd();
					
					break;
				case GAMESTATE.GameOver:
					GameData.gameState = GAMESTATE.GameMenu;
					break;
				case GAMESTATE.GamePause:
					GameData.gameState = GAMESTATE.GamePlay;
					break;
				case GAMESTATE.GamePlay:
					// Gameplay audio is stopped before pausing.
					Messenger.Broadcast("StopGamePlayAudio");
					GameData.gameState = GAMESTATE.GamePause;
					break;
				case GAMESTATE.GameSelectMoto:
					GameData.gameState = GAMESTATE.GameMenu;
					break;
				case GAMESTATE.GameShop:
					GameData.gameState = GAMESTATE.GameMenu;
					break;
				case GAMESTATE.GameShopDiamonds:
					GameData.gameState = GAMESTATE.GameMenu;
					break;
				default:
					break;
			}
			// The click sound plays for any state once the back key is pressed, including states
			// the switch leaves unchanged.
			Messenger.Broadcast("clickAudio");
		}
	}
	/// <summary>
	/// Draws the speed-up indicator over the HUD during play, then the current screen, then any
	/// queued message so messages appear on top.
	/// </summary>
	void OnGUI
	()
	{
		GUI.skin = myGuiSkin;
		if(GameData.gameState == GAMESTATE.GamePlay)
		{
			// While the bike's current speed-up entry is active, the icon rises from 40% of screen
			// height. Once it passes the score position, doSpeedUpIndex is stepped back.
			if(playerJs.doSpeedUpIndex != -1 && playerJs.isDoSpeedUp[playerJs.doSpeedUpIndex])
			{
				SpeedUpRect.y -= Time.deltaTime*GameData.moveYPerSecond;
				GUI.DrawTexture(SpeedUpRect, SpeedUpTexture);
				// getScoreVec.y is the score's scaled y, so the icon disappears when it reaches
				// the score line.
				if(SpeedUpRect.y < getScoreVec.y)
				{
					playerJs.doSpeedUpIndex--;
				}
			}else
			{
				// Without an active speed-up the icon's start height is reset, so the next
				// speed-up rises from the same point.
				SpeedUpRect.y = Screen.height*0.4f;
			}
			
		}
		// drawGui can return early after a click; the message layer is still drawn afterwards.
		drawGui();
		showMessage.DoShowMsg();
	}
	
	/// <summary>
	/// One pass of the current screen. Buttons are drawn and then tested against touchUpPosition;
	/// the handlers that return right away skip drawing the rest of that screen for this pass.
	/// </summary>
	public void drawGui
	()
	{
		switch (GameData.gameState)
		{
			// Main menu: five big buttons, each with a hit area smaller than its background, plus
			// rate and sound toggles.
			case GAMESTATE.GameMenu:
				
				GUI.DrawTexture(assuredDiskRect, assuredDiskTexture);
				
				//退出
				rect = exitBgRect;
				// The hit area is shrunk to the middle of the background: 17% inset on each side
				// and 67% of the size. Example: a background 100 wide at x 200 gives a hit area
				// from x 217 to x 284.
				rect.x += exitBgRect.width * 0.17f;
				rect.y += exitBgRect.height * 0.17f;
				rect.width = exitBgRect.width * 0.67f;
				rect.height = exitBgRect.height * 0.67f;
				// drawButton2 tests press and release against the shrunken rect but draws the
				// full-size background and label.
				if (drawButton2(ref rect, ref exitBgRect, ref exitBgTexture, ref exitRect, ref exitTexture))
				{
					// exit
					Application.Quit();
					// Application.Quit does not stop execution immediately, so the data flush and
					// sound still run after it.
					GameData.FlushAllData();
					Messenger.Broadcast("clickAudio");
					return;
				}
				//逛店
				rect = shopRect;
				rect.x += shopRect.width * 0.17f;
				rect.y += shopRect.height * 0.17f;
				rect.width = shopRect.width * 0.67f;
				rect.height = shopRect.height * 0.67f;
				if (drawButton2(ref rect, ref shopBgRect, ref shopBgTexture, ref shopRect, ref shopTexture))
				{
					// Recording GameShop here makes the shop's close button return to the menu
					// rather than start a run.
					shopFromPage = GAMESTATE.GameShop;
					GameData.gameState = GAMESTATE.GameShop;
					Messenger.Broadcast("clickAudio");
					return;
				}
				//旗手
				rect = selectMotoBgRect;
				rect.x += selectMotoBgRect.width * 0.17f;
				rect.y += selectMotoBgRect.height * 0.17f;
				rect.width = selectMotoBgRect.width * 0.67f;
				rect.height = selectMotoBgRect.height * 0.67f;
				if (drawButton2(ref rect, ref selectMotoBgRect, ref selectMotoBgTexture, ref selectMotoRect, ref selectMotoTexture))
				{
					// Opens the selection screen on the bike saved from the last choice.
					selectedMotoIndex=GameData.indexMoto;
					goToSelectMoto(selectedMotoIndex);
					return;
				}
				//成绩
				rect = scoreBgRect;
				rect.x += scoreBgRect.width * 0.17f;
				rect.y += scoreBgRect.height * 0.17f;
				rect.width = scoreBgRect.width * 0.67f;
				rect.height = scoreBgRect.height * 0.67f;
				if (drawButton2(ref rect, ref scoreBgRect, ref scoreBgTexture, ref scoreRect, ref scoreTexture))
				{
					// The high score is truncated to int before it is handed to the leaderboard.
					U3DCallAndroid.openLeaderboard((int)GameData.highScore);
					return;
				}
				//开始
				rect = menuBeginBgRect;
				rect.x += menuBeginBgRect.width * 0.17f;
				rect.y += menuBeginBgRect.height * 0.17f;
				rect.width = menuBeginBgRect.width * 0.67f;
				rect.height = menuBeginBgRect.height * 0.67f;
				if (drawButton2(ref rect, ref menuBeginBgRect, ref menuBeginBgTexture, ref menuBeginRect, ref menuBeginTexture))
				{
					// Same as the bike-select button, but it also counts a play.
					selectedMotoIndex = GameData.indexMoto;
					goToSelectMoto(selectedMotoIndex);
					GameData.playGameCount++;
					return;
				}
				//声音开关按钮
				drawButton(ref rateRect, ref rateTexture, ref rateRect, ref rateTexture, false);
				// Called with hasText false, so only the rate icon is drawn.
				if (inButtonRect(touchUpPosition, rateRect))
				{
					Messenger.Broadcast("clickAudio");
					U3DCallAndroid.showMsgDialog(GameData.gameName, "If you like the game, please help me rate 5 stars, Thanks for your support.", "3", "Rate", "Cancel");
				}
				// The sound toggle has no pressed look. It is tested first and then drawn with the
				// icon matching the new setting.
				if (inButtonRect(touchUpPosition, soundControlRect))
				{
					Messenger.Broadcast("clickAudio");
					GameData.saveSound(!GameData.isSound);
				}
				if (GameData.isSound)
				{
					GUI.DrawTexture(soundControlRect, soundControlTexture);
				} else
				{
					GUI.DrawTexture(soundControlRect, soundControlDisableTexture);
				}
				break;
				
			// Pause screen: background, back-to-menu, retry and resume buttons, and title art.
			case GAMESTATE.GamePause:
				//背景
				GUI.DrawTexture(pauseBgRect, pauseBgTexture);
				
				//主菜单
				rect = pauseBackBgMenuRect;
				rect.x += pauseBackBgMenuRect.width * 0.17f;
				rect.y += pauseBackBgMenuRect.height * 0.17f;
				rect.width = pauseBackBgMenuRect.width * 0.67f;
				rect.height = pauseBackBgMenuRect.height * 0.67f;
				// The pause buttons reuse the main menu's background textures; their rectangles
				// are sized from those same textures in adjustGamePause.
				if (drawButton2(ref rect, ref pauseBackBgMenuRect, ref selectMotoBgTexture, ref pauseBackMenuRect, ref pauseBackMenuTexture))
				{
					GameData.gameState = GAMESTATE.GameMenu;
					Messenger.Broadcast("clickAudio");
				}
				//重玩
				rect = pauseRetryBgMenuRect;
				rect.x += pauseRetryBgMenuRect.width * 0.17f;
				rect.y += pauseRetryBgMenuRect.height * 0.17f;
				rect.width = pauseRetryBgMenuRect.width * 0.67f;
				rect.height = pauseRetryBgMenuRect.height * 0.67f;
				// Retry restarts through goToGamePlay, which destroys the current bike and spawns
				// a new one.
				if (drawButton2(ref rect, ref pauseRetryBgMenuRect, ref shopBgTexture, ref pauseRetryMenuRect, ref pauseRetryMenuTexture))
				{
					goToGamePlay();
					Messenger.Broadcast("clickAudio");
				}
				//继续
				rect = resumeBgMenuRect;
				rect.x += resumeBgMenuRect.width * 0.17f;
				rect.y += resumeBgMenuRect.height * 0.17f;
				rect.width = resumeBgMenuRect.width * 0.67f;
				rect.height = resumeBgMenuRect.height * 0.67f;
				// Resume only flips the state back; the bike and camera are left as they were.
				if (drawButton2(ref rect, ref resumeBgMenuRect, ref menuBeginBgTexture, ref resumeMenuRect, ref resumeTexture))
				{
					GameData.gameState = GAMESTATE.GamePlay;
					Messenger.Broadcast("clickAudio");
				}
				//暂停告示
				GUI.DrawTexture(pauseTitleRect, pauseTitleTexture);
				GUI.DrawTexture(pauseTitleLabelRect, pauseTitleLabelTexture);
				break;
				
			// Game over: for 2 seconds after the crash, only the crash motion runs and no screen
			// is drawn, and then results and buttons appear.
			case GAMESTATE.GameOver:
				// Elapsed time is measured against the bike's recorded game-over time. Example: a
				// crash at 10.0 s keeps this branch until Time.time reaches 12.0.
				if(Time.time-playerJs.gameOverPassedTime<2)
				{
					playerJs.crashMoveForwardAlitte();
					// Setting the release point to (-1, -1) throws away any tap made during the
					// crash delay, so it cannot press a button once the screen appears.
					touchUpPosition.x=touchUpPosition.y=-1;
					return;
				}
				//背景
				GUI.DrawTexture(pauseBgRect, pauseBgTexture);
				GUI.DrawTexture(pauseTitleRect, pauseTitleTexture);
				GUI.DrawTexture(gameOverLableRect, gameOverLableTexture);
				
				//主菜单
				rect = pauseBackBgMenuRect;
				rect.x += pauseBackBgMenuRect.width * 0.17f;
				rect.y += pauseBackBgMenuRect.height * 0.17f;
				rect.width = pauseBackBgMenuRect.width * 0.67f;
				rect.height = pauseBackBgMenuRect.height * 0.67f;
				if (drawButton2(ref rect, ref pauseBackBgMenuRect, ref selectMotoBgTexture, ref pauseBackMenuRect, ref pauseBackMenuTexture))
				{
					GameData.gameState = GAMESTATE.GameMenu;
					Messenger.Broadcast("clickAudio");
				}
				//提交成绩
				rect = pauseRetryBgMenuRect;
				rect.x += pauseRetryBgMenuRect.width * 0.17f;
				rect.y += pauseRetryBgMenuRect.height * 0.17f;
				rect.width = pauseRetryBgMenuRect.width * 0.67f;
				rect.height = pauseRetryBgMenuRect.height * 0.67f;
				// The middle button submits the run's score, truncated to int, and then stays on
				// this screen.
				if (drawButton2(ref rect, ref pauseRetryBgMenuRect, ref shopBgTexture, ref gameOverSumbitScoreRect, ref gameOverSumbitScoreTexture))
				{
					U3DCallAndroid.submitScore((int)playerJs.score);
				}
				//重玩
				rect = resumeBgMenuRect;
				rect.x += resumeBgMenuRect.width * 0.17f;
				rect.y += resumeBgMenuRect.height * 0.17f;
				rect.width = resumeBgMenuRect.width * 0.67f;
				rect.height = resumeBgMenuRect.height * 0.67f;
				if (drawButton2(ref rect, ref resumeBgMenuRect, ref menuBeginBgTexture, ref gameOverRetryRect, ref gameOverRetryTexture))
				{
					goToGamePlay();
					Messenger.Broadcast("clickAudio");
				}
				//最後戰績
				GUI.DrawTexture(gameOverTimeRect, gameOverTimeTexture);
				GUI.DrawTexture(gameOverDistanceRect, gameOverDistanceTexture);
				GUI.DrawTexture(gameOverScoreRect, gameOverScoreTexture);
				GUI.DrawTexture(gameOverHighScoreRect, gameOverHighScoreTexture);
				
				// Time and distance use the diamonds digit strip, and score and high score use the
				// larger strip, each truncated to int.
				diamondsCount.showNumber((int)playerJs.playTime, timeValueVec.x, timeValueVec.y);
				diamondsCount.showNumber((int)playerJs.playDistance, distanceValueVec.x, distanceValueVec.y);
				passedCarGetScoreNumber.showNumber((int)playerJs.score, scoreValueVec.x, scoreValueVec.y);
				passedCarGetScoreNumber.showNumber((int)GameData.highScore, highScoreValueVec.x, highScoreValueVec.y);
				break;
				
			// In-play HUD: diamonds, dashboard, pause button, speed and score numbers, three
			// stacked prop buttons and the speedometer dial.
			case GAMESTATE.GamePlay:
				//钻石
				GUI.DrawTexture(gamePlayDiamondsRect, diamondsTexture);
				diamondsCount.showNumber(GameData.diamonds, gamePlayDiamondsVec.x, gamePlayDiamondsVec.y);
				
				//仪表盘
				GUI.DrawTexture(dashboardRect, dashboardTexture);
				
				//暂停
				GUI.DrawTexture(pauseGameRect, pauseGameTexture);
				// Tapping pause also saves the current score.
				if (inButtonRect(touchUpPosition, pauseGameRect))
				{
					GameData.gameState = GAMESTATE.GamePause;
					Messenger.Broadcast("StopGamePlayAudio");
					Messenger.Broadcast("clickAudio");
					GameData.saveScore(playerJs.score);
				}
				//顯示速度
				GUI.DrawTexture(XRect, XTexture);
				// forwardMoveSpeed is multiplied by 3.6 and truncated before being drawn.
				speedNumber.showNumber((int)(playerJs.forwardMoveSpeed*3.6f), speedNumberVec.x, speedNumberVec.y);
				number.showNumber((int)playerJs.score, getScoreVec.x, getScoreVec.y);
				XNumber.showNumber(playerJs.timesScore, XNumberVec2.x, XNumberVec2.y);
				//道具按钮1
				drawButton(ref propsButtonBgRect, ref propsButtonBgTexture, ref propsButtonIconRect, ref grenadeIconTexture);
				// Prop button 1 throws a grenade. An empty stock shows a message, and the throw
				// request is still passed to the bike either way.
				if (inButtonRect(touchUpPosition, propsButtonBgRect))
				{
					if (GameData.grenadeCount <= 0)
					{
						showMessage.showMsg(gameBuyBgRect, GameData.grenadeZero);
					}
					playerJs.setThrowGrenade();
					Messenger.Broadcast("clickAudio");
				}
				//道具按钮2
				rect = propsButtonBgRect;
				// Each lower prop button is shifted down by the gap plus one button height.
				// Example at scaleY 1 with a button 60 high: button 2 starts at y 250 + 10 + 60 =
				// 320.
				rect.y += propsButtonBgSpace;
				rect.y += propsButtonBgRect.height;
				rect2 = propsButtonIconRect;
				rect2.y += propsButtonBgSpace;
				rect2.y += propsButtonBgRect.height;
				drawButton(ref rect, ref propsButtonBgTexture, ref rect2, ref liZiPaoIconTexture);
				if (inButtonRect(touchUpPosition, rect))
				{
					if (GameData.particleBombCount <= 0)
					{
						showMessage.showMsg(gameBuyBgRect, GameData.liZiPaoZero);
					}
					playerJs.setShootParticleBomb();
					Messenger.Broadcast("clickAudio");
				}
				//道具按钮3
				rect.y += propsButtonBgSpace;
				// The third button continues from rect and rect2 as they stand after the second
				// button.
				rect.y += propsButtonBgRect.height;
				rect2.y += propsButtonBgSpace;
				rect2.y += propsButtonBgRect.height;
				drawButton(ref rect, ref propsButtonBgTexture, ref rect2, ref shiGuangZhilunIconTexture);
				if (inButtonRect(touchUpPosition, rect))
				{
					if (GameData.wheelTimeCount <= 0)
					{
						showMessage.showMsg(gameBuyBgRect, GameData.shiGuanZhiLunZero);
					}
					playerJs.startWheelTime();
					Messenger.Broadcast("clickAudio");
				}
				//仪表盘内容
				float v = playerJs.getSpeedPercentage();
				dashboardPointerRotAngle = 180 * v;
				// Example: v 0.5 gives a pointer angle of 90° and num (int)(6.5 + 0.5) = 7, so the
				// loop below draws 6 ticks.
				int num = (int)(13 * v + 0.5f);
				
				// Ticks p = 1..num−1 each draw a digit frame (0 for p 1–4, 1 for p 5–8, 2 from p 9
				// on) and then rotate the GUI matrix 15° around the pivot. Each tick is drawn at
				// the same rect but at a growing angle.
				int p;
				// value calibration
				for (p = 1; p < num; p++)
				{
					// calibration
					if (p < 5)
					{
						calibration.showNumber(0, calibrationVector2.x, calibrationVector2.y);
					} else if (p < 9)
					{
						calibration.showNumber(1, calibrationVector2.x, calibrationVector2.y);
					} else
					{
						calibration.showNumber(2, calibrationVector2.x, calibrationVector2.y);
					}
					// Rotations accumulate in GUI.matrix, so tick p is drawn at (p−1) × 15°. With
					// v 1.0 (num 13), 12 ticks span 0° to 165°.
					GUIUtility.RotateAroundPivot(rotCalibrationUnit, dashboardPointerPoint);
				}
				if(num>=2)
				{
					// Undoes the loop's total rotation of rotCalibrationUnit × (num−1) so the
					// pointer starts from an unrotated matrix. With num below 2 the loop never ran
					// and there is nothing to undo.
					GUIUtility.RotateAroundPivot(-rotCalibrationUnit * (num - 1), dashboardPointerPoint);
				}
				// The pointer is rotated by its angle, drawn, and rotated back so later GUI
				// drawing is unaffected.
				GUIUtility.RotateAroundPivot(dashboardPointerRotAngle, dashboardPointerPoint);
				GUI.DrawTexture(dashboardPointerRect, dashboardPointerTexture);
				GUIUtility.RotateAroundPivot(-dashboardPointerRotAngle, dashboardPointerPoint);
				break;
				
			// Selection screen: back button, arrows cycling through eight bikes, lock art and the
			// start button.
			case GAMESTATE.GameSelectMoto:
				//返回
				
				drawButton(ref selectMotoBackButtonRect, ref selectMotoBackButtonTexture, ref selectMotoBackButtonRect, ref selectMotoBackButtonTexture, false);
				if (inButtonRect(touchUpPosition, selectMotoBackButtonRect))
				{
					GameData.gameState = GAMESTATE.GameMenu;
					Messenger.Broadcast("clickAudio");
				}
				
				//标签
				GUI.DrawTexture(selectMotoLabelRect, selectMotoLabelTexture);
				
				//箭頭
				drawButton(ref preMotoRect, ref preMotoTexture, ref nextMotoRect, ref nextMotoTexture, false);
				// The left arrow wraps from index 0 to 7. Each step respawns the preview through
				// goToSelectMoto.
				if (inButtonRect(touchUpPosition, preMotoRect))
				{
					if (selectedMotoIndex >= 1)
					{
						selectedMotoIndex--;
					} else
					{
						selectedMotoIndex = 7;
					}
					goToSelectMoto(selectedMotoIndex);
				}
				drawButton(ref nextMotoRect, ref nextMotoTexture, ref nextMotoRect, ref nextMotoTexture, false);
				// The right arrow wraps from 7 back to 0.
				if (inButtonRect(touchUpPosition, nextMotoRect))
				{
					if (selectedMotoIndex < 7)
					{
						selectedMotoIndex++;
					} else
					{
						selectedMotoIndex = 0;
					}
					goToSelectMoto(selectedMotoIndex);
				}
				
				//鎖圖
				GUI.DrawTexture(lockRect, lockTexture);
				
				//出戰
				drawButton(ref selectMotoStartRect, ref selectMotoStartUnLockTexture, ref selectMotoStartRect, ref selectMotoStartLockTexture, false);
				// The chosen index is saved before goToGamePlay, because that method spawns from
				// GameData.indexMoto.
				if (inButtonRect(touchUpPosition, selectMotoStartRect))
				{
					GameData.saveIndexMoto(selectedMotoIndex);
					goToGamePlay();
				}
				
				break;
				
			// Diamonds tab of the shop: tabs to switch back to props, a close button and a single
			// button that credits an ad reward.
			case GAMESTATE.GameShopDiamonds:
				//背景
				GUI.DrawTexture(storeBgRect, storeBgTexture2);
				//漂浮的钻石
				GUI.DrawTexture(storeLabelRect, storeLabelTexture);
				//返回道具界面
				if (inButtonRect(touchUpPosition, propsBgRect))
				{
					// The props tab area switches to the props shop even though this screen draws
					// its texture in the pressed style.
					GameData.gameState = GAMESTATE.GameShop;
					Messenger.Broadcast("clickAudio");
				}
				GUI.DrawTexture(propsBgRect, propsBgPressedTexture);
				//转向购买钻石界面
				GUI.DrawTexture(buyDiamondsBgRect, buyDiamondsBgTexture);
				
				GUI.DrawTexture(buyDiamondsRect, buyDiamondsTexture);
				GUI.DrawTexture(propsRect, propsTexture);
				// Tapping the diamonds tab sets the state this screen is already in.
				if (inButtonRect(touchUpPosition, buyDiamondsBgRect))
				{
					GameData.gameState = GAMESTATE.GameShopDiamonds;
					Messenger.Broadcast("clickAudio");
				}
				//关闭按钮
				if (drawButton2(ref closeBuyDiamonsRect, ref closeBuyDiamonsRect, ref closeBuyDiamonsTexture, ref closeBuyDiamonsRect, ref closeBuyDiamonsTexture, false))
				{
					// When shopFromPage holds the GAMESTATE value 0, closing starts a new run;
					// otherwise it returns to the menu.
					if (shopFromPage == 0)
					{
						goToGamePlay();
					} else
					{
						GameData.gameState = GAMESTATE.GameMenu;
					}
					Messenger.Broadcast("clickAudio");
				}
				
				//黄色空行
				rect = yellowBgRect;
				// The loop body runs once, drawing one yellow row.
				for (int i = 0; i < 1; i++)
				{
					GUI.DrawTexture(rect, yellowBgTexture);
					rect.y += yellowBgSpace;
				}
				//背景颜色的30钻石的按钮
				rect = getDiamondsButtonRect;
				// The ad-reward button's y is offset by the price button's scaled y, which places
				// it in the row area.
				rect.y += buyButtonBgRect.y;
				if (drawButton2(ref rect, ref rect, ref getDiamondsButtonTexture, ref rect, ref getDiamondsButtonTexture, false))
				{
					// Credits 5 points' worth of diamonds and then opens the ad wall.
					AddPointsByAD("5");
					U3DCallAndroid.showWallAd();
				}
				
				break;
			// Props shop and its buy dialog share one layout. GameBuy draws the same shop and adds
			// the dialog on top, and the shop's own buttons react only in GameShop.
			case GAMESTATE.GameShop:
			case GAMESTATE.GameBuy:
				//背景
				GUI.DrawTexture(storeBgRect, storeBgTexture);
				//漂浮的钻石
				GUI.DrawTexture(storeLabelRect, storeLabelTexture);
				//返回道具界面
				if (inButtonRect(touchUpPosition, propsBgRect))
				{
					GameData.gameState = GAMESTATE.GameShop;
					Messenger.Broadcast("clickAudio");
				}
				GUI.DrawTexture(propsBgRect, propsBgTexture);
				//转向购买钻石界面
				GUI.DrawTexture(buyDiamondsBgRect, buyDiamondsBgPressedTexture);
				
				GUI.DrawTexture(buyDiamondsRect, buyDiamondsTexture);
				GUI.DrawTexture(propsRect, propsTexture);
				if (inButtonRect(touchUpPosition, buyDiamondsBgRect))
				{
					GameData.gameState = GAMESTATE.GameShopDiamonds;
					Messenger.Broadcast("clickAudio");
				}
				//关闭按钮
				if (GameData.gameState == GAMESTATE.GameShop && drawButton2(ref closeBuyDiamonsRect, ref closeBuyDiamonsRect, ref closeBuyDiamonsTexture, ref closeBuyDiamonsRect, ref closeBuyDiamonsTexture, false))
				{
					// Reached only in GameShop, so the close button is inactive while the buy
					// dialog is open. The return target is chosen as on the diamonds tab.
					if (shopFromPage == 0)
					{
						goToGamePlay();
					} else
					{
						GameData.gameState = GAMESTATE.GameMenu;
					}
					Messenger.Broadcast("clickAudio");
				}
				//第1行黄色道具
				GUI.DrawTexture(yellowBgRect, yellowBgTexture);
				// Three item rows spaced yellowBgSpace apart. The same three rows are repeated
				// yellowBgSpace2 lower in the backpack section. At scaleY 1, rows start at y 141,
				// 203, 265 and 478, 540, 602.
				rect = yellowBgRect;
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, yellowBgTexture);
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, yellowBgTexture);
				//第2行黄色道具
				rect = yellowBgRect;
				// The backpack section repeats the shop rows at the same spacing.
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, yellowBgTexture);
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, yellowBgTexture);
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, yellowBgTexture);
				
				//第1行道具
				GUI.DrawTexture(grenadeIconRect, grenadeIconTexture);
				// Each icon is drawn once in the shop row and once in the matching backpack row.
				rect = grenadeIconRect;
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, grenadeIconTexture);
				
				rect = grenadeIconRect;
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, liZiPaoIconTexture);
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, liZiPaoIconTexture);
				
				rect = grenadeIconRect;
				rect.y += 2 * yellowBgSpace;
				GUI.DrawTexture(rect, shiGuangZhilunIconTexture);
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, shiGuangZhilunIconTexture);
				
				//道具名1
				GUI.DrawTexture(grenadeRect, grenadeTexture);
				rect = grenadeRect;
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, grenadeTexture);
				
				GUI.DrawTexture(particleGunRect, particleGunTexture);
				rect = particleGunRect;
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, particleGunTexture);
				
				GUI.DrawTexture(wheelTimeRect, wheelTimeTexture);
				rect = wheelTimeRect;
				rect.y += yellowBgSpace2;
				GUI.DrawTexture(rect, wheelTimeTexture);
				
				//砖石
				GUI.DrawTexture(diamondsRect, diamondsTexture);
				rect = diamondsRect;
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, diamondsTexture);
				rect.y += yellowBgSpace;
				GUI.DrawTexture(rect, diamondsTexture);
				
				//个数
				diamondsCount.showNumber(grenadePrice, diamondsVec2.x, diamondsVec2.y);
				// Price labels use the same constants that buyProps charges. Example: the third
				// row shows 20 at diamondsVec2.y + 2 × yellowBgSpace.
				diamondsCount.showNumber(particleBombPrice, diamondsVec2.x, diamondsVec2.y + yellowBgSpace);
				diamondsCount.showNumber(wheelTimePrice, diamondsVec2.x, diamondsVec2.y + yellowBgSpace + yellowBgSpace);
				// Backpack counts are drawn at the countX column, yellowBgSpace2 below the prices.
				diamondsCount.showNumber(GameData.grenadeCount, countX, diamondsVec2.y + yellowBgSpace2);
				diamondsCount.showNumber(GameData.particleBombCount, countX, diamondsVec2.y + yellowBgSpace2 + yellowBgSpace);
				diamondsCount.showNumber(GameData.wheelTimeCount, countX, diamondsVec2.y + yellowBgSpace2 + yellowBgSpace + yellowBgSpace);
				//价格按钮
				
				drawButton(ref buyButtonBgRect, ref buyButtonBgTexture, ref buyButtonRect, ref buyButtonTexture);
				// Each price button opens the buy dialog for its row: 1 grenade, 2 particle bomb,
				// 3 wheel time.
				if (GameData.gameState == GAMESTATE.GameShop && inButtonRect(touchUpPosition, buyButtonBgRect))
				{
					GameData.gameState = GAMESTATE.GameBuy;
					Messenger.Broadcast("clickAudio");
					// buyIndex selects both the description shown and the price charged in
					// buyProps.
					buyIndex = 1;
				}
				rect = buyButtonBgRect;
				rect.y += yellowBgSpace;
				rect2 = buyButtonRect;
				rect2.y += yellowBgSpace;
				drawButton(ref rect, ref buyButtonBgTexture, ref rect2, ref buyButtonTexture);
				if (GameData.gameState == GAMESTATE.GameShop && inButtonRect(touchUpPosition, rect))
				{
					GameData.gameState = GAMESTATE.GameBuy;
					Messenger.Broadcast("clickAudio");
					buyIndex = 2;
				}
				
				rect = buyButtonBgRect;
				rect2 = buyButtonRect;
				rect.y += 2 * yellowBgSpace;
				rect2.y += 2 * yellowBgSpace;
				drawButton(ref rect, ref buyButtonBgTexture, ref rect2, ref buyButtonTexture);
				if (GameData.gameState == GAMESTATE.GameShop && inButtonRect(touchUpPosition, rect))
				{
					GameData.gameState = GAMESTATE.GameBuy;
					Messenger.Broadcast("clickAudio");
					buyIndex = 3;
				}
				
				//背包标签
				GUI.DrawTexture(packageBgRect, propsBgTexture);
				GUI.DrawTexture(packageRect, packageTexture);
				//背包道具容器
				GUI.DrawTexture(packageItemBgRect, packageItemBgTexture);
				//道具名
				GUI.DrawTexture(propsNameRect, propsNameTexture);
				//道具个数
				GUI.DrawTexture(propsCountRect, propsCountTexture);
				//所剩钻石数
				
				diamondsCount.showNumber(GameData.diamonds, diamondsRemainVec.x, diamondsRemainVec.y);
				GUI.DrawTexture(diamondsRemainRect, diamondsTexture);
				
				// Buy dialog overlay, drawn after the shop so it covers it.
				if (GameData.gameState == GAMESTATE.GameBuy)
				{
					GUI.DrawTexture(gameBuyBgRect, gameBuyBgTexture);
					// closeGameBy is a fixed-size hit area with no texture of its own; a tap there
					// returns to the plain shop.
					if (inButtonRect(touchUpPosition, closeGameBy))
					{
						Messenger.Broadcast("clickAudio");
						GameData.gameState = GAMESTATE.GameShop;
					}
					GUI.DrawTexture(gameBuyLabelRect, gameBuyLabelTexture);
					drawButton(ref gameBuyBuyBgButton, ref buyButtonBgTexture, ref gameBuyBuyButton, ref buyButtonTexture);
					
					//输入框
					inputBuyCountStr = GUI.TextField(inputRect, inputBuyCountStr, 20);
					// A buyIndex outside 1–3 shows no description.
					switch (buyIndex)
					{
						case 1:
							GUI.Label(propsDesc, GameData.grenadeDesc);
							break;
						case 2:
							GUI.Label(propsDesc, GameData.liZiPaoDesc);
							break;
						case 3:
							GUI.Label(propsDesc, GameData.shiGuanZhiLunDesc);
							break;
					}
					
					//购买按钮
					if (inButtonRect(touchUpPosition, gameBuyBuyBgButton))
					{
						// The buy button parses the typed quantity and charges for it in the same
						// GUI pass as the tap.
						buyProps();
					}
				}
				
				break;
		}
	}
	/// <summary>
	/// Parses the quantity, rejects zero, negative or non-numeric input with a message, checks the
	/// diamond balance against quantity × price, and on success deducts diamonds and adds to the
	/// stock.
	/// </summary>
	void buyProps()
	{
		try
		{
			// int.Parse throws on empty, non-numeric or out-of-range text. The catch below turns
			// any of these into the "input number" message.
			int cout = int.Parse(inputBuyCountStr);
			if (cout <= 0)
			{
				showMessage.showMsg(gameBuyBgRect, GameData.inputNumber);
				return;
			}
			switch (buyIndex)
			{
				case 1:
					// Example: 3 grenades cost 3 × 30 = 90 diamonds. With 100 diamonds the balance
					// becomes 10 and grenadeCount grows by 3. With 80 only the "not enough"
					// message appears.
					if (GameData.diamonds < cout * grenadePrice)
					{
						showMessage.showMsg(gameBuyBgRect, GameData.diamondsNotEnough);
					} else
					{
						GameData.saveDiamonds(GameData.diamonds - cout * grenadePrice);
						GameData.saveGrenade(GameData.grenadeCount + cout);
						showMessage.showMsg(gameBuyBgRect, GameData.buySuccess);
					}
					break;
				case 2:
					if (GameData.diamonds < cout * particleBombPrice)
					{
						showMessage.showMsg(gameBuyBgRect, GameData.diamondsNotEnough);
					} else
					{
						GameData.saveDiamonds(GameData.diamonds - cout * particleBombPrice);
						GameData.saveParticleBomb(GameData.particleBombCount + cout);
						showMessage.showMsg(gameBuyBgRect, GameData.buySuccess);
					}
					break;
				case 3:
					if (GameData.diamonds < cout * wheelTimePrice)
					{
						showMessage.showMsg(gameBuyBgRect, GameData.diamondsNotEnough);
					} else
					{
						GameData.saveDiamonds(GameData.diamonds - cout * wheelTimePrice);
						GameData.saveWheelTime(GameData.wheelTimeCount + cout);
						showMessage.showMsg(gameBuyBgRect, GameData.buySuccess);
					}
					break;
			}
			
			// Persists after any buyIndex, including the not-enough branch where nothing changed.
			GameData.FlushAllData();
		} catch (Exception)
		{
			// Any exception in the block above, including one thrown by the save calls, shows the
			// input message.
			showMessage.showMsg(gameBuyBgRect, GameData.inputNumber);
		}
	}
	//menu
	public Rect menuBeginRect = new Rect(205, 545, 0, 0);
	/// <summary>
	/// Menu layout in design pixels on the 480×800 canvas. Width and height start at 0 and are
	/// filled from texture sizes by adjustGameMenu.
	/// </summary>
	public Rect menuBeginBgRect = new Rect(164, 489, 0, 0);
	
	public Rect selectMotoBgRect = new Rect(73, 410, 0, 0);
	public Rect selectMotoRect = new Rect(96, 432, 0, 0);
	public Rect shopBgRect = new Rect(254, 410, 0, 0);
	public Rect shopRect = new Rect(295, 442, 0, 0);		
	public Rect scoreBgRect = new Rect(73, 591, 0, 0);
	public Rect scoreRect = new Rect(120, 633, 0, 0);	
	public Rect exitBgRect = new Rect(254, 591, 0, 0);
	public Rect exitRect = new Rect(300, 627, 0, 0);	
	Rect soundControlRect = new Rect(38, 38, 0, 0);
	Rect rateRect = new Rect(360, 45, 0, 0);
	public Rect assuredDiskRect = new Rect(0, 191, 0, 0);
	
	public Texture menuBeginTexture;
	public Texture menuBeginBgTexture;
	public Texture selectMotoBgTexture;
	public Texture selectMotoTexture;
	public Texture shopBgTexture;
	public Texture shopTexture;		
	public Texture scoreBgTexture;
	public Texture scoreTexture;	
	public Texture exitBgTexture;
	public Texture exitTexture;
	public Texture soundControlTexture;
	public Texture soundControlDisableTexture;
	public Texture rateTexture;
	public Texture assuredDiskTexture;
	/// <summary>
	/// Scales the menu's design positions to the screen and sizes each rect from its texture, so
	/// the art keeps its design proportion of the screen.
	/// </summary>
	public void adjustGameMenu()
	{
		menuBeginRect.x *= scaleX;
		menuBeginRect.y *= scaleY;
		menuBeginRect.width = menuBeginTexture.width * scaleX;
		menuBeginRect.height = menuBeginTexture.height * scaleY;
		
		menuBeginBgRect.x *= scaleX;
		menuBeginBgRect.y *= scaleY;
		menuBeginBgRect.width = menuBeginBgTexture.width * scaleX;
		menuBeginBgRect.height = menuBeginBgTexture.height * scaleY;
		
		selectMotoBgRect.x *= scaleX;
		selectMotoBgRect.y *= scaleY;
		selectMotoBgRect.width = selectMotoBgTexture.width * scaleX;
		selectMotoBgRect.height = selectMotoBgTexture.height * scaleY;
		
		selectMotoRect.x *= scaleX;
		selectMotoRect.y *= scaleY;
		selectMotoRect.width = selectMotoTexture.width * scaleX;
		selectMotoRect.height = selectMotoTexture.height * scaleY;
		
		shopBgRect.x *= scaleX;
		shopBgRect.y *= scaleY;
		shopBgRect.width = shopBgTexture.width * scaleX;
		shopBgRect.height = shopBgTexture.height * scaleY;
		
		shopRect.x *= scaleX;
		shopRect.y *= scaleY;
		shopRect.width = shopTexture.width * scaleX;
		shopRect.height = shopTexture.height * scaleY;
		
		scoreBgRect.x *= scaleX;
		scoreBgRect.y *= scaleY;
		scoreBgRect.width = scoreBgTexture.width * scaleX;
		scoreBgRect.height = scoreBgTexture.height * scaleY;
		
		scoreRect.x *= scaleX;
		scoreRect.y *= scaleY;
		scoreRect.width = scoreTexture.width * scaleX;
		scoreRect.height = scoreTexture.height * scaleY;
		
		exitBgRect.x *= scaleX;
		exitBgRect.y *= scaleY;
		exitBgRect.width = exitBgTexture.width * scaleX;
		exitBgRect.height = exitBgTexture.height * scaleY;
		
		exitRect.x *= scaleX;
		exitRect.y *= scaleY;
		exitRect.width = exitTexture.width * scaleX;
		exitRect.height = exitTexture.height * scaleY;
		
		soundControlRect.x *= scaleX;
		soundControlRect.y *= scaleY;
		soundControlRect.width = soundControlTexture.width * scaleX;
		soundControlRect.height = soundControlTexture.height * scaleY;
		
		assuredDiskRect.x *= scaleX;
		assuredDiskRect.y *= scaleY;
		assuredDiskRect.width = assuredDiskTexture.width * scaleX;
		assuredDiskRect.height = assuredDiskTexture.height * scaleY;
		
		rateRect.x *= scaleX;
		rateRect.y *= scaleY;
		rateRect.width = rateTexture.width * scaleX;
		rateRect.height = rateTexture.height * scaleY;
	}
	
	//pause
	Rect pauseBgRect = new Rect(0, 342, 0, 0);
	/// <summary>
	/// Pause and game-over layout, in design pixels until adjustGamePause runs.
	/// </summary>
	Rect pauseBackBgMenuRect = new Rect(70, 560, 0, 0);
	public Rect pauseBackMenuRect = new Rect(112, 600, 0, 0);
	Rect pauseRetryBgMenuRect = new Rect(260, 560, 0, 0);
	public Rect pauseRetryMenuRect = new Rect(300, 600, 0, 0);	
	Rect resumeBgMenuRect = new Rect(164, 648, 0, 0);
	public Rect resumeMenuRect = new Rect(198, 700, 0, 0);	
	Rect pauseTitleRect = new Rect(113, 0, 0, 0);
	public Rect pauseTitleLabelRect = new Rect(198, 51, 0, 0);
	
	public Texture pauseBgTexture;
	public Texture pauseBackMenuTexture;
	public Texture pauseRetryMenuTexture;
	public Texture resumeTexture;
	public Texture pauseTitleTexture;
	public Texture pauseTitleLabelTexture;
	
	/// <summary>
	/// The button backgrounds here are sized from the menu textures that drawGui also uses to draw
	/// them on the pause and game-over screens.
	/// </summary>
	public void adjustGamePause()
	{
		pauseBgRect.x *= scaleX;
		pauseBgRect.y *= scaleY;
		pauseBgRect.width = pauseBgTexture.width * scaleX;
		pauseBgRect.height = pauseBgTexture.height * scaleY;
		
		pauseBackBgMenuRect.x *= scaleX;
		pauseBackBgMenuRect.y *= scaleY;
		// The back button uses the bike-select background texture, so its size follows that
		// texture.
		pauseBackBgMenuRect.width = selectMotoBgTexture.width * scaleX;
		pauseBackBgMenuRect.height = selectMotoBgTexture.height * scaleY;
		
		pauseBackMenuRect.x *= scaleX;
		pauseBackMenuRect.y *= scaleY;
		pauseBackMenuRect.width = pauseBackMenuTexture.width * scaleX;
		pauseBackMenuRect.height = pauseBackMenuTexture.height * scaleY;
		
		pauseRetryBgMenuRect.x *= scaleX;
		pauseRetryBgMenuRect.y *= scaleY;
		pauseRetryBgMenuRect.width = shopBgTexture.width * scaleX;
		pauseRetryBgMenuRect.height = shopBgTexture.height * scaleY;
		
		pauseRetryMenuRect.x *= scaleX;
		pauseRetryMenuRect.y *= scaleY;
		pauseRetryMenuRect.width = pauseRetryMenuTexture.width * scaleX;
		pauseRetryMenuRect.height = pauseRetryMenuTexture.height * scaleY;
		
		resumeBgMenuRect.x *= scaleX;
		resumeBgMenuRect.y *= scaleY;
		resumeBgMenuRect.width = menuBeginBgTexture.width * scaleX;
		resumeBgMenuRect.height = menuBeginBgTexture.height * scaleY;
		
		resumeMenuRect.x *= scaleX;
		resumeMenuRect.y *= scaleY;
		resumeMenuRect.width = resumeTexture.width * scaleX;
		resumeMenuRect.height = resumeTexture.height * scaleY;
		
		pauseTitleRect.x *= scaleX;
		pauseTitleRect.y *= scaleY;
		pauseTitleRect.width = pauseTitleTexture.width * scaleX;
		pauseTitleRect.height = pauseTitleTexture.height * scaleY;
		
		pauseTitleLabelRect.x *= scaleX;
		pauseTitleLabelRect.y *= scaleY;
		pauseTitleLabelRect.width = pauseTitleLabelTexture.width * scaleX;
		pauseTitleLabelRect.height = pauseTitleLabelTexture.height * scaleY;
	}
	
	//gameOver
	public Rect gameOverSumbitScoreRect = new Rect(279, 587, 0, 0);
	public Rect gameOverRetryRect = new Rect(184, 702, 0, 0);
	public Rect gameOverLableRect = new Rect(156, 51, 0, 0);
	public Rect gameOverTimeRect = new Rect(157, 130, 0, 0);
	public Rect gameOverDistanceRect = new Rect(157, 180, 0, 0);
	public Rect gameOverScoreRect = new Rect(151, 230, 0, 0);
	public Rect gameOverHighScoreRect = new Rect(66, 280, 0, 0);
	/// <summary>
	/// Top-left points of the game-over number readouts, scaled in adjustGameOver.
	/// </summary>
	Vector2 timeValueVec = new Vector2(231, 130);
	Vector2 distanceValueVec = new Vector2(231, 176);
	Vector2 scoreValueVec = new Vector2(231, 221);
	Vector2 highScoreValueVec = new Vector2(231, 285);
	
	public Texture gameOverSumbitScoreTexture;
	public Texture gameOverRetryTexture;
	public Texture gameOverLableTexture;
	public Texture gameOverTimeTexture;
	public Texture gameOverDistanceTexture;
	public Texture gameOverScoreTexture;
	public Texture gameOverHighScoreTexture;
	
	/// <summary>
	/// Scales the game-over labels and number anchors; the buttons reuse the pause rectangles.
	/// </summary>
	public void adjustGameOver()
	{
		gameOverSumbitScoreRect.x *= scaleX;
		gameOverSumbitScoreRect.y *= scaleY;
		gameOverSumbitScoreRect.width = gameOverSumbitScoreTexture.width * scaleX;
		gameOverSumbitScoreRect.height = gameOverSumbitScoreTexture.height * scaleY;
		
		gameOverRetryRect.x *= scaleX;
		gameOverRetryRect.y *= scaleY;
		gameOverRetryRect.width = gameOverRetryTexture.width * scaleX;
		gameOverRetryRect.height = gameOverRetryTexture.height * scaleY;
		
		gameOverLableRect.x *= scaleX;
		gameOverLableRect.y *= scaleY;
		gameOverLableRect.width = gameOverLableTexture.width * scaleX;
		gameOverLableRect.height = gameOverLableTexture.height * scaleY;
		
		gameOverTimeRect.x *= scaleX;
		gameOverTimeRect.y *= scaleY;
		gameOverTimeRect.width = gameOverTimeTexture.width * scaleX;
		gameOverTimeRect.height = gameOverTimeTexture.height * scaleY;
		
		gameOverDistanceRect.x *= scaleX;
		gameOverDistanceRect.y *= scaleY;
		gameOverDistanceRect.width = gameOverDistanceTexture.width * scaleX;
		gameOverDistanceRect.height = gameOverDistanceTexture.height * scaleY;
		
		gameOverScoreRect.x *= scaleX;
		gameOverScoreRect.y *= scaleY;
		gameOverScoreRect.width = gameOverScoreTexture.width * scaleX;
		gameOverScoreRect.height = gameOverScoreTexture.height * scaleY;
		
		gameOverHighScoreRect.x *= scaleX;
		gameOverHighScoreRect.y *= scaleY;
		gameOverHighScoreRect.width = gameOverHighScoreTexture.width * scaleX;
		gameOverHighScoreRect.height = gameOverHighScoreTexture.height * scaleY;
		
		// The number anchors are points, so only their positions scale.
		timeValueVec.x *= scaleX;
		timeValueVec.y *= scaleY;
		distanceValueVec.x *= scaleX;
		distanceValueVec.y *= scaleY;
		scoreValueVec.x *= scaleX;
		scoreValueVec.y *= scaleY;
		highScoreValueVec.x *= scaleX;
		highScoreValueVec.y *= scaleY;
	}
	
	
	//gameplay
	public Rect dashboardRect = new Rect(0, 0, 0, 0);
	/// <summary>
	/// HUD layout in design pixels. Some of it is scaled by scaleY only in adjustGamePlay.
	/// </summary>
	public Rect pauseGameRect = new Rect(432, 0, 0, 0);
	public Rect XRect = new Rect(108, 12, 0, 0);
	public Vector2 getScoreVec = new Vector2(448, 62);
	Rect gamePlayDiamondsRect = new Rect(4, 117, 0, 0);
	Vector2 gamePlayDiamondsVec = new Vector2(33, 117);
	/// <summary>
	/// Digit strip for the speed readout inside the dashboard.
	/// </summary>
	NumberTexture speedNumber = new NumberTexture();
	Vector2 speedNumberVec = new Vector2(42, 58);
	
	Rect propsButtonBgRect = new Rect(0, 250, 0, 0);
	/// <summary>
	/// Vertical gap between the stacked prop buttons, scaled by scaleY.
	/// </summary>
	float propsButtonBgSpace = 10;
	//道具按鈕1,和2,3按鈕的距離是10
	Rect propsButtonIconRect = new Rect(7, 258, 0, 0);
	/// <summary>
	/// The speed-up icon. Its y is overwritten in OnGUI with 40% of screen height whenever no
	/// speed-up is active.
	/// </summary>
	Rect SpeedUpRect=new Rect(130, 0, 0, 0);
	
	
	public GameGUI()
	{
		
	}
	/// <summary>
	/// Pointer angle in degrees, recomputed each HUD pass as 180 × speed percentage.
	/// </summary>
	public float dashboardPointerRotAngle;
	public Texture dashboardPointerTexture;
	/// <summary>
	/// Pivot for the dial's tick and pointer rotations, in design pixels until scaled by scaleY.
	/// </summary>
	public Vector2 dashboardPointerPoint = new Vector2(53, 53);
	public Rect dashboardPointerRect = new Rect(10, 49, 0, 0);
	public Vector2 calibrationVector2 = new Vector2(10, 42);//刻度数字的位置
	/// <summary>
	/// Tick-digit strip drawn repeatedly at calibrationVector2 under a rotating GUI matrix.
	/// </summary>
	public NumberTexture calibration = new keDuPan();
	/// <summary>
	/// Degrees between successive tick digits on the dial.
	/// </summary>
	public float rotCalibrationUnit = 15;
	public NumberTexture number = new NumberTexture();
	public NumberTexture passedCarGetScoreNumber = new LeftNumberTexture();
	
	public NumberTexture XNumber = new LeftNumberTexture();
	public Vector2 XNumberVec2 = new Vector2(0, 6);
	
	
	public Texture2D speedNumberTexture;
	public Texture SpeedUpTexture;
	public Texture XTexture;

	public Texture dashboardTexture;
	public Texture pauseGameTexture;
	public Texture2D calibrationTexture;
	public Texture2D numTexture;
	public Texture2D passedCarGetScoreNumberTexture;
	
	public Texture2D XNumberTexture;
	
	public Texture propsButtonBgTexture;
	
	/// <summary>
	/// Scales the HUD. The dashboard group (dial, pivot, ticks, speed number) uses scaleY for both
	/// axes so the dial stays round on any aspect ratio, while the other items use the usual x/y
	/// scales.
	/// </summary>
	public void adjustGamePlay()
	{
		// The dashboard is square: width is set to the scaled texture height.
		dashboardRect.x *= scaleY;
		dashboardRect.y *= scaleY;
		dashboardRect.height = dashboardTexture.height * scaleY;
		dashboardRect.width = dashboardRect.height;
		
		pauseGameRect.x *= scaleX;
		pauseGameRect.y *= scaleY;
		pauseGameRect.width = pauseGameTexture.width * scaleX;
		pauseGameRect.height = pauseGameTexture.height * scaleY;
		
		getScoreVec.x *= scaleX;
		getScoreVec.y *= scaleY;
		
		dashboardPointerPoint.x *= scaleY;
		dashboardPointerPoint.y *= scaleY;
		
		dashboardPointerRect.x *= scaleY;
		dashboardPointerRect.y *= scaleY;
		dashboardPointerRect.width = dashboardPointerTexture.width * scaleY;
		dashboardPointerRect.height = dashboardPointerTexture.height * scaleY;
		
		calibrationVector2.x *= scaleY;
		calibrationVector2.y *= scaleY;
		
		// The multiplier label is placed right after the dashboard's width, and its number right
		// after the label. Example: dashboard 160 wide and label 40 wide put the number at x 200.
		XRect.x = dashboardRect.width;
		XRect.y *= scaleY;
		XRect.width = XTexture.width * scaleX;
		XRect.height = XTexture.height * scaleY;
		
		XNumberVec2.x = XRect.x + XRect.width;
		XNumberVec2.y *= scaleY;
		
		gamePlayDiamondsRect.x *= scaleX;
		gamePlayDiamondsRect.y *= scaleY;
		gamePlayDiamondsRect.width = diamondsTexture.width * scaleY;
		gamePlayDiamondsRect.height = diamondsTexture.height * scaleY;
		
		gamePlayDiamondsVec.x *= scaleX;
		gamePlayDiamondsVec.y *= scaleY;
		
		speedNumberVec.x *= scaleY;
		speedNumberVec.y *= scaleY;
		
		propsButtonBgRect.x *= scaleX;
		propsButtonBgRect.y *= scaleY;
		propsButtonBgRect.width = propsButtonBgTexture.width * scaleX;
		propsButtonBgRect.height = propsButtonBgTexture.height * scaleY;
		
		propsButtonBgSpace *= scaleY;
		
		propsButtonIconRect.x *= scaleX;
		propsButtonIconRect.y *= scaleY;
		propsButtonIconRect.width = grenadeIconTexture.width * scaleX;
		propsButtonIconRect.height = grenadeIconTexture.height * scaleY;
		
		SpeedUpRect.x *= scaleX;
		SpeedUpRect.y *= scaleY;
		SpeedUpRect.width = SpeedUpTexture.width * scaleX;
		SpeedUpRect.height = SpeedUpTexture.height * scaleY;
	}
	
	
	//begin store
	public Rect storeBgRect = new Rect(12.5f, 12, 0, 0);
	/// <summary>
	/// Its x is overwritten in adjustGameShop to centre the label, so the 0 here has no effect.
	/// </summary>
	public Rect storeLabelRect = new Rect(0, 21, 0, 0);
	public Rect propsBgRect = new Rect(39, 90, 0, 0);
	public Rect propsRect = new Rect(92, 98, 0, 0);
	Rect buyDiamondsBgRect = new Rect(201, 90, 0, 0);
	public Rect buyDiamondsRect = new Rect(226, 98, 0, 0);
	Rect yellowBgRect = new Rect(41, 141, 0, 0);
	Rect grenadeIconRect = new Rect(56, 150, 0, 0);
	public Rect grenadeRect = new Rect(112, 157, 0, 0);
	
	
	Rect diamondsRect = new Rect(228, 157, 0, 0);
	public NumberTexture diamondsCount = new LeftNumberTexture();
	Vector2 diamondsVec2 = new Vector2(268, 160);
	Rect buyButtonBgRect = new Rect(339, 151, 0, 0);
	public Rect buyButtonRect = new Rect(360, 158, 0, 0);
	/// <summary>
	/// Vertical distance between shop rows, scaled by scaleY.
	/// </summary>
	float yellowBgSpace = 62;
	
	public Rect particleGunRect = new Rect(112, 218, 0, 0);
	public Rect wheelTimeRect = new Rect(112, 280, 0, 0);
	Rect packageBgRect = new Rect(39, 393, 0, 0);
	public Rect packageRect = new Rect(93, 401, 0, 0);
	Rect packageItemBgRect = new Rect(41, 438, 0, 0);
	public Rect propsNameRect = new Rect(111, 444, 0, 0);
	public Rect propsCountRect = new Rect(264, 444, 0, 0);
	/// <summary>
	/// Offset from the shop rows down to the matching backpack rows.
	/// </summary>
	float yellowBgSpace2 = 337;
	/// <summary>
	/// x of the backpack count column, scaled by scaleX.
	/// </summary>
	float countX = 264;
	Vector2 diamondsRemainVec = new Vector2(82, 677);
	Rect diamondsRemainRect = new Rect(44, 675, 0, 0);

	Rect backBgRect = new Rect(171, 710, 0, 0);

	
	//choose
	public Rect selectMotoLabelRect = new Rect(176, 22, 0, 0);
	//end store
	
	
	
	//begin store texture
	public Texture storeBgTexture;
	public Texture storeBgTexture2;
	public Texture storeLabelTexture;
	public Texture propsBgTexture;
	public Texture propsBgPressedTexture;
	public Texture propsTexture;
	public Texture buyDiamondsBgTexture;
	public Texture buyDiamondsBgPressedTexture;
	public Texture buyDiamondsTexture;
	public Texture yellowBgTexture;
	//gui黄色背景
	
	public Texture grenadeIconTexture;//火炸影像
	
	public Texture liZiPaoIconTexture;
	public Texture shiGuangZhilunIconTexture;

	public Texture grenadeTexture;//gui 火炸
	public Texture diamondsTexture;
	//gui 钻石
	public Texture2D diamondsCountTexture;
	public Texture buyButtonBgTexture;
	public Texture buyButtonTexture;//gui buy 按鈕
	public Texture particleGunTexture;
	public Texture wheelTimeTexture;//無敵時光
	public Texture packageTexture;//gui 框
	public Texture packageItemBgTexture;
	public Texture propsNameTexture;
	public Texture propsCountTexture;
	
	Rect rmbRect = new Rect(220, 270, 0, 0);
	public Texture rmbTexture;
	Vector2 priceVect = new Vector2(245, 275);
	public Texture dollarTexture;
	Rect removeAdsButtonRect = new Rect(175, 0, 0, 0);
	public Texture removeAdsButtonTexture;
	Rect getDiamondsButtonRect = new Rect(144, 0, 0, 0);
	public Texture getDiamondsButtonTexture;
	Rect closeBuyDiamonsRect = new Rect(415, 26, 0, 0);
	public Texture closeBuyDiamonsTexture;
	public Texture backBgTexture;
	
	
	//buy game
	Rect gameBuyBgRect = new Rect(31, 242, 0, 0);
	/// <summary>
	/// Background of the buy dialog. Its rect also places pop-up messages from purchases and props.
	/// </summary>
	public Texture gameBuyBgTexture;
	
	/// <summary>
	/// Hit area for closing the buy dialog. It has an explicit size because no texture sizes it.
	/// </summary>
	Rect closeGameBy = new Rect(384, 247, 60, 51);
	public Texture gameBuyLabelTexture;
	
	Rect gameBuyLabelRect = new Rect(159, 263, 0, 0);


	Rect gameBuyBuyBgButton = new Rect(336, 475, 0, 0);
	
	Rect gameBuyBuyButton = new Rect(351, 485, 0, 0);
	
	/// <summary>
	/// Quantity text field and description label, with fixed design sizes that adjustGameBuy
	/// scales.
	/// </summary>
	Rect inputRect = new Rect(45, 474, 270, 40);
	Rect propsDesc = new Rect(50, 306, 378, 148);
	
	//end store texture
	
	
	//begin buy diamonds
	Rect diamondsBuyRect = new Rect(56, 275, 0, 0);
	Vector2 diamondsBuyCountVec = new Vector2(90, 275);
	//end buy diamonds
	
	
	//begin 選人
	public Texture selectMotoBackButtonTexture;
	public Texture selectMotoLabelTexture;
	
	Rect selectMotoBackButtonRect = new Rect(21, 20, 0, 0);
	
	//<
	Rect preMotoRect = new Rect(26, 506, 0, 0);
	public Texture preMotoTexture;//gui 左鍵
	//>
	Rect nextMotoRect = new Rect(414, 506, 0, 0);
	public Texture nextMotoTexture;//gui 右鍵
	public Texture lockTexture;
	Rect lockRect = new Rect(132, 592, 0, 0);
	
	//鎖 
	public Texture selectMotoStartLockTexture;
	public Texture selectMotoStartUnLockTexture;
	public Rect selectMotoStartRect = new Rect(195, 591, 0, 0);
	
	Vector2 motoNeedDiamondsVec = new Vector2(200, 540);
	Rect selectMotoDiamond = new Rect(160, 540, 0, 0);
	//end 選人
	
	
	
	float buttonPressedMove = 5;
	
	/// <summary>
	/// Scales the shop layout, row spacings and backpack section. It also scales buttonPressedMove,
	/// the design-pixel shift drawButton applies to both x and y of a pressed button.
	/// </summary>
	public void adjustGameShop()
	{
		storeBgRect.x *= scaleX;
		storeBgRect.y *= scaleY;
		storeBgRect.width = storeBgTexture.width * scaleX;
		storeBgRect.height = storeBgTexture.height * scaleY;
		
		// The label is centred on the design width and then scaled. Example: a texture 200 wide at
		// scaleX 1.5 gives x = (480 − 200) × 1.5 / 2 = 210.
		storeLabelRect.x = (480 - storeLabelTexture.width) * scaleX / 2;
		storeLabelRect.y *= scaleY;
		storeLabelRect.width = storeLabelTexture.width * scaleX;
		storeLabelRect.height = storeLabelTexture.height * scaleY;
		
		
		propsBgRect.x *= scaleX;
		propsBgRect.y *= scaleY;
		propsBgRect.width = propsBgTexture.width * scaleX;
		propsBgRect.height = propsBgTexture.height * scaleY;
		
		propsRect.x *= scaleX;
		propsRect.y *= scaleY;
		propsRect.width = propsTexture.width * scaleX;
		propsRect.height = propsTexture.height * scaleY;
		
		buyDiamondsBgRect.x *= scaleX;
		buyDiamondsBgRect.y *= scaleY;
		buyDiamondsBgRect.width = buyDiamondsBgTexture.width * scaleX;
		buyDiamondsBgRect.height = buyDiamondsBgTexture.height * scaleY;
		
		buyDiamondsRect.x *= scaleX;
		buyDiamondsRect.y *= scaleY;
		buyDiamondsRect.width = buyDiamondsTexture.width * scaleX;
		buyDiamondsRect.height = buyDiamondsTexture.height * scaleY;
		
		
		yellowBgRect.x *= scaleX;
		yellowBgRect.y *= scaleY;
		yellowBgRect.width = yellowBgTexture.width * scaleX;
		yellowBgRect.height = yellowBgTexture.height * scaleY;
		
		
		grenadeRect.x *= scaleX;
		grenadeRect.y *= scaleY;
		grenadeRect.width = grenadeTexture.width * scaleX;
		grenadeRect.height = grenadeTexture.height * scaleY;
		
		
		diamondsRect.x *= scaleX;
		diamondsRect.y *= scaleY;
		diamondsRect.width = diamondsTexture.width * scaleX;
		diamondsRect.height = diamondsTexture.height * scaleY;
		
		diamondsVec2.x *= scaleX;
		diamondsVec2.y *= scaleY;
		
		
		buyButtonBgRect.x *= scaleX;
		buyButtonBgRect.y *= scaleY;
		buyButtonBgRect.width = buyButtonBgTexture.width * scaleX;
		buyButtonBgRect.height = buyButtonBgTexture.height * scaleY;
		
		buyButtonRect.x *= scaleX;
		buyButtonRect.y *= scaleY;
		buyButtonRect.width = buyButtonTexture.width * scaleX;
		buyButtonRect.height = buyButtonTexture.height * scaleY;
		
		yellowBgSpace *= scaleY;
		
		particleGunRect.x *= scaleX;
		particleGunRect.y *= scaleY;
		particleGunRect.width = particleGunTexture.width * scaleX;
		particleGunRect.height = particleGunTexture.height * scaleY;
		
		wheelTimeRect.x *= scaleX;
		wheelTimeRect.y *= scaleY;
		wheelTimeRect.width = wheelTimeTexture.width * scaleX;
		wheelTimeRect.height = wheelTimeTexture.height * scaleY;
		
		packageBgRect.x *= scaleX;
		packageBgRect.y *= scaleY;
		packageBgRect.width = propsBgTexture.width * scaleX;
		packageBgRect.height = propsBgTexture.height * scaleY;
		
		packageRect.x *= scaleX;
		packageRect.y *= scaleY;
		packageRect.width = packageTexture.width * scaleX;
		packageRect.height = packageTexture.height * scaleY;
		
		packageItemBgRect.x *= scaleX;
		packageItemBgRect.y *= scaleY;
		packageItemBgRect.width = packageItemBgTexture.width * scaleX;
		packageItemBgRect.height = packageItemBgTexture.height * scaleY;
		
		propsNameRect.x *= scaleX;
		propsNameRect.y *= scaleY;
		propsNameRect.width = propsNameTexture.width * scaleX;
		propsNameRect.height = propsNameTexture.height * scaleY;
		
		propsCountRect.x *= scaleX;
		propsCountRect.y *= scaleY;
		propsCountRect.width = propsCountTexture.width * scaleX;
		propsCountRect.height = propsCountTexture.height * scaleY;
		
		yellowBgSpace2 *= scaleY;
		countX *= scaleX;
		
		diamondsRemainVec.x *= scaleX;
		diamondsRemainVec.y *= scaleY;
		
		diamondsRemainRect.x *= scaleX;
		diamondsRemainRect.y *= scaleY;
		diamondsRemainRect.width = diamondsTexture.width * scaleX;
		diamondsRemainRect.height = diamondsTexture.height * scaleY;
		
		
		backBgRect.x *= scaleX;
		backBgRect.y *= scaleY;
		backBgRect.width = backBgTexture.width * scaleX;
		backBgRect.height = backBgTexture.height * scaleY;
		
		// The pressed-button offset is scaled by scaleX but applied to both axes by drawButton and
		// drawButton2.
		buttonPressedMove *= scaleX;
		
		grenadeIconRect.x *= scaleX;
		grenadeIconRect.y *= scaleY;
		grenadeIconRect.width = grenadeIconTexture.width * scaleX;
		grenadeIconRect.height = grenadeIconTexture.height * scaleY;
	}
	
	
	
	/// <summary>
	/// Scales the buy dialog. The close area, text field and description keep their own design
	/// sizes times the scales instead of texture sizes.
	/// </summary>
	public void adjustGameBuy()
	{
		gameBuyBgRect.x *= scaleX;
		gameBuyBgRect.y *= scaleY;
		gameBuyBgRect.width = gameBuyBgTexture.width * scaleX;
		gameBuyBgRect.height = gameBuyBgTexture.height * scaleY;
		
		closeGameBy.x *= scaleX;
		closeGameBy.y *= scaleY;
		// The existing width and height are scaled in place, so this must run only once.
		closeGameBy.width = closeGameBy.width * scaleX;
		closeGameBy.height = closeGameBy.height * scaleY;
		
		gameBuyLabelRect.x *= scaleX;
		gameBuyLabelRect.y *= scaleY;
		gameBuyLabelRect.width = gameBuyLabelTexture.width * scaleX;
		gameBuyLabelRect.height = gameBuyLabelTexture.height * scaleY;
		
		gameBuyBuyBgButton.x *= scaleX;
		gameBuyBuyBgButton.y *= scaleY;
		gameBuyBuyBgButton.width = buyButtonBgTexture.width * scaleX;
		gameBuyBuyBgButton.height = buyButtonBgTexture.height * scaleY;
		
		gameBuyBuyButton.x *= scaleX;
		gameBuyBuyButton.y *= scaleY;
		gameBuyBuyButton.width = buyButtonTexture.width * scaleX;
		gameBuyBuyButton.height = buyButtonTexture.height * scaleY;
		
		
		inputRect.x *= scaleX;
		inputRect.y *= scaleY;
		inputRect.width = inputRect.width * scaleX;
		inputRect.height = inputRect.height * scaleY;
		
		propsDesc.x *= scaleX;
		propsDesc.y *= scaleY;
		propsDesc.width = propsDesc.width * scaleX;
		propsDesc.height = propsDesc.height * scaleY;
	}
	/// <summary>
	/// Scales the diamonds-shop rectangles and anchors.
	/// </summary>
	public void adjustGameBuyDiamonds()
	{
		diamondsBuyRect.x *= scaleX;
		diamondsBuyRect.y *= scaleY;
		diamondsBuyRect.width = diamondsTexture.width * scaleX;
		diamondsBuyRect.height = diamondsTexture.height * scaleY;
		
		
		diamondsBuyCountVec.x *= scaleX;
		diamondsBuyCountVec.y *= scaleY;
		
		
		rmbRect.x *= scaleX;
		rmbRect.y *= scaleY;
		rmbRect.width = rmbTexture.width * scaleX;
		rmbRect.height = rmbTexture.height * scaleY;
		
		priceVect.x *= scaleX;
		priceVect.y *= scaleY;
		
		
		removeAdsButtonRect.x *= scaleX;
		removeAdsButtonRect.y *= scaleY;
		removeAdsButtonRect.width = removeAdsButtonTexture.width * scaleX;
		removeAdsButtonRect.height = removeAdsButtonTexture.height * scaleY;
		
		getDiamondsButtonRect.x *= scaleX;
		getDiamondsButtonRect.y *= scaleY;
		getDiamondsButtonRect.width = getDiamondsButtonTexture.width * scaleX;
		getDiamondsButtonRect.height = getDiamondsButtonTexture.height * scaleY;
		
		closeBuyDiamonsRect.x *= scaleX;
		closeBuyDiamonsRect.y *= scaleY;
		closeBuyDiamonsRect.width = closeBuyDiamonsTexture.width * scaleX;
		closeBuyDiamonsRect.height = closeBuyDiamonsTexture.height * scaleY;
		
	}
	/// <summary>
	/// Scales the selection screen's buttons and labels.
	/// </summary>
	public void adjustGameSelectMoto()
	{
		selectMotoBackButtonRect.x *= scaleX;
		selectMotoBackButtonRect.y *= scaleY;
		selectMotoBackButtonRect.width = selectMotoBackButtonTexture.width * scaleX;
		selectMotoBackButtonRect.height = selectMotoBackButtonTexture.height * scaleY;
		
		selectMotoLabelRect.x *= scaleX;
		selectMotoLabelRect.y *= scaleY;
		selectMotoLabelRect.width = selectMotoLabelTexture.width * scaleX;
		selectMotoLabelRect.height = selectMotoLabelTexture.height * scaleY;
		
		preMotoRect.x *= scaleX;
		preMotoRect.y *= scaleY;
		preMotoRect.width = preMotoTexture.width * scaleX;
		preMotoRect.height = preMotoTexture.height * scaleY;
		
		nextMotoRect.x *= scaleX;
		nextMotoRect.y *= scaleY;
		nextMotoRect.width = nextMotoTexture.width * scaleX;
		nextMotoRect.height = nextMotoTexture.height * scaleY;
		
		lockRect.x *= scaleX;
		lockRect.y *= scaleY;
		lockRect.width = lockTexture.width * scaleX;
		lockRect.height = lockTexture.height * scaleY;
		
		selectMotoStartRect.x *= scaleX;
		selectMotoStartRect.y *= scaleY;
		// The start button is sized from the locked texture, while drawButton draws it with the
		// unlocked one.
		selectMotoStartRect.width = selectMotoStartLockTexture.width * scaleX;
		selectMotoStartRect.height = selectMotoStartLockTexture.height * scaleY;
		
		selectMotoDiamond.x *= scaleX;
		selectMotoDiamond.y *= scaleY;
		selectMotoDiamond.width = diamondsTexture.width * scaleX;
		selectMotoDiamond.height = diamondsTexture.height * scaleY;
		
		motoNeedDiamondsVec.x *= scaleX;
		motoNeedDiamondsVec.y *= scaleY;
	}
	/// <summary>
	/// Hit test with inclusive edges that leaves the point untouched; used for the pressed look.
	/// </summary>
	public bool inRect(Vector2 pos, Rect rect)
	{
		if (pos.x >= rect.x && pos.x <= rect.x + rect.width
			&& pos.y >= rect.y && pos.y <= rect.y + rect.height)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// The same inclusive test, but a hit also zeroes touchUpPosition, consuming the click. Later
	/// buttons tested in the same pass therefore see (0,0) instead of the release point.
	/// </summary>
	public bool inButtonRect(Vector2 pos, Rect rect)
	{
		if (pos.x >= rect.x && pos.x <= rect.x + rect.width
			&& pos.y >= rect.y && pos.y <= rect.y + rect.height)
		{
			//点击按钮后，清除点击点
			touchUpPosition.x = touchUpPosition.y = 0;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Draws a background and label, both shifted by buttonPressedMove while the press point is
	/// inside the background. hasText false draws only the background. The shifted copy is built in
	/// the shared rect field.
	/// </summary>
	public void drawButton(ref Rect rectButtonBg, ref Texture textureBg, ref Rect rectButton, ref Texture texture, bool hasText = true)
	{
		if (inRect(touchDownPosition, rectButtonBg))
		{
			rect = rectButtonBg;
			rect.x += buttonPressedMove;
			rect.y += buttonPressedMove;
			GUI.DrawTexture(rect, textureBg);
			if (hasText)
			{
				rect = rectButton;
				rect.x += buttonPressedMove;
				rect.y += buttonPressedMove;
				GUI.DrawTexture(rect, texture);
			}
		} else
		{
			GUI.DrawTexture(rectButtonBg, textureBg);
			if (hasText)
				GUI.DrawTexture(rectButton, texture);
		}
	}
	/// <summary>
	/// Like drawButton, but press and click are tested against trueRect while the art is drawn at
	/// the separate background and label rects. It returns true when the release point falls inside
	/// trueRect, consuming the click.
	/// </summary>
	public bool drawButton2(ref Rect trueRect, ref Rect rectButtonBg, ref Texture textureBg, ref Rect rectButton, ref Texture texture, bool hasText = true)
	{
		if (inRect(touchDownPosition, trueRect))
		{
			rect = rectButtonBg;
			rect.x += buttonPressedMove;
			rect.y += buttonPressedMove;
			GUI.DrawTexture(rect, textureBg);
			if (hasText)
			{
				rect = rectButton;
				rect.x += buttonPressedMove;
				rect.y += buttonPressedMove;
				GUI.DrawTexture(rect, texture);
			}
		} else
		{
			GUI.DrawTexture(rectButtonBg, textureBg);
			if (hasText)
				GUI.DrawTexture(rectButton, texture);
		}
		// Because trueRect is passed by ref, when the caller passes the shared rect field the
		// pressed branch above has already overwritten it before this test.
		return inButtonRect(touchUpPosition, trueRect);
	}
	
	/// <summary>
	/// Set in Start from the device language. It chooses between index-based and key-based id
	/// parsing in PaySuccess.
	/// </summary>
	private bool isZhCN = false;
	/// <summary>
	/// Credits ad-reward points as diamonds: points × GameData.onePointGetDiamonds. Example: "5"
	/// credits five times that rate. int.Parse throws on non-numeric text, and nothing here catches
	/// it.
	/// </summary>
	public void AddPointsByAD(string points)
	{
		int view = int.Parse(points);
		showMessage.showMsg(gameBuyBgRect, "Get diamonds:" + (view * GameData.onePointGetDiamonds));
		
		GameData.saveDiamonds(GameData.diamonds + view * GameData.onePointGetDiamonds);
		
		GameData.FlushAllData();
	}
	
	
	/// <summary>
	/// Payment callback that credits a diamond package and persists it. Chinese mode treats pid as
	/// an index from 0 to 5; other languages match pid against the key strings. Unmatched ids
	/// credit 3000 in both modes.
	/// </summary>
	public void PaySuccess(string pid)
	{
		
		int value = 0;
		
		if (isZhCN)
		{
			// The id must be numeric here; int.Parse throws on other text and this method has no
			// catch.
			int ipid = int.Parse(pid);
			int _ipid = ipid;
			switch (_ipid)
			{
				case 0:
					value = Diamonds1;
					break;
				case 1:
					value = Diamonds2;
					break;
				case 2:
					value = Diamonds3;
					break;
				case 3:
					value = Diamonds4;
					break;
				case 4:
					value = Diamonds5;
					break;
				case 5:
					value = Diamonds6;
					break;
				default:
					// Indexes outside 0–5 fall back to 3000 diamonds.
					value = 3000;
					break;
			}
			GameData.saveDiamonds(GameData.diamonds + value);
			GameData.FlushAllData();
			showMessage.showMsg(gameBuyBgRect, "Get diamonds:" + value);
		} else
		{
			// Keys are compared with exact, case-sensitive string equality. Example: "d8000"
			// credits Diamonds2 (8000), and "2000" credits Diamonds1.
			if (pid.Equals(KeyDiamonds1))
				value = Diamonds1;
			else if (pid.Equals(KeyDiamonds2))
				value = Diamonds2;
			else if (pid.Equals(KeyDiamonds3))
				value = Diamonds3;
			else if (pid.Equals(KeyDiamonds4))
				value = Diamonds4;
			else if (pid.Equals(KeyDiamonds5))
				value = Diamonds5;
			else if (pid.Equals(KeyDiamonds6))
				value = Diamonds6;
			else if (pid.Equals(MONISUCCESS))
				value = Diamonds1;
			else
				value = 3000;
			// The credit, the flush and the message are the same as in the index branch.
			GameData.saveDiamonds(GameData.diamonds + value);
			GameData.FlushAllData();
			showMessage.showMsg(gameBuyBgRect, "Get diamonds:" + value);
		}
	}
}

/*
 * Supplies GameGUI with one set of screen artwork and positions. It holds a Texture and a Rect for
 * each element of the main menu, shop, vehicle selection, pause and game-over screens, and copies
 * them into same-named fields of the GameGUI on its own GameObject. Awake looks that component up
 * once. After that, each adjust method copies one screen's group and nothing else, so a caller
 * must invoke the method for every screen it wants set. Each Rect carries only x and y, with width
 * and height zero. Nothing here draws; GameGUI keeps whatever was copied last.
 */
using UnityEngine;

public class GameGUIEN : MonoBehaviour {

	/// <summary>
	/// Set in Awake from the same GameObject and written by every adjust method, so none of them
	/// may run before Awake.
	/// </summary>
	GameGUI gameGuiScript;
	
	/// <summary>
	/// Each element pairs a public Texture, assigned in the Inspector, with a Rect whose x and y
	/// come from the initializer below. Width and height stay zero. This first group belongs to the
	/// main menu and is copied by adjustMenuBegin.
	/// </summary>
	public Texture menuBeginTexture;
	protected Rect menuBeginRect = new Rect(179,545,0,0);
	
	public Texture selectMotoTexture;
	protected Rect selectMotoRect = new Rect(90,425,0,0);
	
	public Texture shopTexture;
	protected Rect shopRect = new Rect(282, 430, 0, 0);
	
	public Texture scoreTexture;
	protected Rect scoreRect = new Rect(95, 623, 0, 0);
	
	public Texture exitTexture;
	protected Rect exitRect = new Rect(299, 632, 0, 0);
	
	
	/// <summary>
	/// Shop group, copied by adjustShop. Positions are fixed pixel offsets; for example, the buy
	/// button sits at (356, 161).
	/// </summary>
	public Texture storeLabelTexture;
	private Rect storeLabelRect = new Rect(180,25,0,0);
	
	public Texture propsTexture;
	private Rect propsRect = new Rect(70,98,0,0);
	
	public Texture buyDiamondsTexture;
	private Rect buyDiamondsRect = new Rect(212,98,0,0);
	
	public Texture grenadeTexture;
	private Rect grenadeRect = new Rect(112,157,0,0);
	
	public Texture buyButtonTexture;
	private Rect buyButtonRect = new Rect(356,161,0,0);
	
	public Texture particleGunTexture;
	private Rect particleGunRect = new Rect(112,211,0,0);
	
	public Texture wheelTimeTexture;
	private Rect wheelTimeRect = new Rect(112,272,0,0);
	
	public Texture packageTexture;
	private Rect packageRect = new Rect(51,403,0,0);
	
	public Texture propsNameTexture;
	private Rect propsNameRect = new Rect(111,447,0,0);
	
	public Texture propsCountTexture;
	private Rect propsCountRect = new Rect(257,447,0,0);
	

	/// <summary>
	/// Vehicle-selection group. The start button has a locked and an unlocked texture that share
	/// the single selectMotoStartRect.
	/// </summary>
	public Texture selectMotoLabelTexture;
	private Rect selectMotoLabelRect = new Rect(114,22,0,0);
	
	public Texture selectMotoToShopButtonLabelTexture;
	private Rect selectMotoToShopButtonLabelRect = new Rect(367,125,0,0);
	
	public Texture selectMotoStartLockTexture;
	public Texture selectMotoStartUnLockTexture;
	private Rect selectMotoStartRect = new Rect(173,598,0,0);
	
	
	/// <summary>
	/// Pause-screen group, copied by adjustGamePause.
	/// </summary>
	public Texture pauseBackMenuTexture;
	private Rect pauseBackMenuRect = new Rect(95,583,0,0);
	
	public Texture pauseRetryMenuTexture;
	private Rect pauseRetryMenuRect = new Rect(283,584,0,0);
	
	public Texture resumeTexture;
	private Rect resumeMenuRect = new Rect(183,709,0,0);
	
	public Texture pauseTitleLabelTexture;
	private Rect pauseTitleLabelRect = new Rect(177,60,0,0);
	

	/// <summary>
	/// Game-over group, copied by adjustGameOver, covering the labels for time, distance, score and
	/// high score.
	/// </summary>
	public Texture gameOverSumbitScoreTexture;
	private Rect gameOverSumbitScoreRect = new Rect(272,584,0,0);
	
	public Texture gameOverRetryTexture;
	private Rect gameOverRetryRect = new Rect(186,710,0,0);
	
	public Texture gameOverLableTexture;
	private Rect gameOverLableRect = new Rect(152,58,0,0);
	
	public Texture gameOverTimeTexture;
	private Rect gameOverTimeRect = new Rect(137,130,0,0);
	
	public Texture gameOverDistanceTexture;
	private Rect gameOverDistanceRect = new Rect(44,175,0,0);
	
	public Texture gameOverScoreTexture;
	private Rect gameOverScoreRect = new Rect(119,220,0,0);
	
	public Texture gameOverHighScoreTexture;
	private Rect gameOverHighScoreRect = new Rect(73, 265, 0, 0);
	
	
	// Use this for initialization
	void Awake () {
		// If the GameObject has no GameGUI, this stays null and every adjust method then throws a
		// NullReferenceException.
		gameGuiScript = GetComponent<GameGUI>();
	}
	
	/// <summary>
	/// Overwrites GameGUI's main-menu fields with these values. A repeat call writes the same
	/// values again, so it changes nothing further.
	/// </summary>
	public void adjustMenuBegin(){
		gameGuiScript.menuBeginRect = menuBeginRect;
		gameGuiScript.menuBeginTexture = menuBeginTexture;
		gameGuiScript.selectMotoRect = selectMotoRect;
		gameGuiScript.selectMotoTexture = selectMotoTexture;
		gameGuiScript.shopRect = shopRect;
		gameGuiScript.shopTexture = shopTexture;
		gameGuiScript.scoreRect = scoreRect;
		gameGuiScript.scoreTexture = scoreTexture;
		gameGuiScript.exitRect = exitRect;
		gameGuiScript.exitTexture = exitTexture;
	}
	
	/// <summary>
	/// Copies all ten shop rect and texture pairs, from the store label through the item count.
	/// </summary>
	public void adjustShop(){
		gameGuiScript.storeLabelRect = storeLabelRect;
		gameGuiScript.storeLabelTexture = storeLabelTexture;
		gameGuiScript.propsRect = propsRect;
		gameGuiScript.propsTexture = propsTexture;
		gameGuiScript.buyDiamondsRect = buyDiamondsRect;
		gameGuiScript.buyDiamondsTexture = buyDiamondsTexture;
		gameGuiScript.grenadeRect = grenadeRect;
		gameGuiScript.grenadeTexture = grenadeTexture;
		gameGuiScript.buyButtonRect = buyButtonRect;
		gameGuiScript.buyButtonTexture = buyButtonTexture;
		gameGuiScript.particleGunRect = particleGunRect;
		gameGuiScript.particleGunTexture = particleGunTexture;
		gameGuiScript.wheelTimeRect = wheelTimeRect;
		gameGuiScript.wheelTimeTexture = wheelTimeTexture;
		gameGuiScript.packageRect = packageRect;
		gameGuiScript.packageTexture = packageTexture;
		gameGuiScript.propsNameRect = propsNameRect;
		gameGuiScript.propsNameTexture = propsNameTexture;
		gameGuiScript.propsCountRect = propsCountRect;
		gameGuiScript.propsCountTexture = propsCountTexture;
	}
	
	/// <summary>
	/// Copies the selection label and the start button's rect with both of its textures. GameGUI
	/// decides which texture to show.
	/// </summary>
	public void adjustSelectMoto(){
		gameGuiScript.selectMotoLabelRect = selectMotoLabelRect;
		gameGuiScript.selectMotoLabelTexture = selectMotoLabelTexture;
		gameGuiScript.selectMotoStartRect = selectMotoStartRect;
		gameGuiScript.selectMotoStartLockTexture = selectMotoStartLockTexture;
		gameGuiScript.selectMotoStartUnLockTexture = selectMotoStartUnLockTexture;
	}
	
	/// <summary>
	/// Copies the back, retry, resume and title pairs for the pause screen.
	/// </summary>
	public void adjustGamePause(){
		gameGuiScript.pauseBackMenuRect = pauseBackMenuRect;
		gameGuiScript.pauseBackMenuTexture = pauseBackMenuTexture;
		gameGuiScript.pauseRetryMenuRect = pauseRetryMenuRect;
		gameGuiScript.pauseRetryMenuTexture = pauseRetryMenuTexture;
		gameGuiScript.resumeMenuRect = resumeMenuRect;
		gameGuiScript.resumeTexture = resumeTexture;
		gameGuiScript.pauseTitleLabelRect = pauseTitleLabelRect;
		gameGuiScript.pauseTitleLabelTexture = pauseTitleLabelTexture;
	}
	
	/// <summary>
	/// Copies the seven game-over pairs, which include the score submit and retry buttons.
	/// </summary>
	public void adjustGameOver(){	
		gameGuiScript.gameOverSumbitScoreRect = gameOverSumbitScoreRect;
		gameGuiScript.gameOverSumbitScoreTexture = gameOverSumbitScoreTexture;
		gameGuiScript.gameOverRetryRect = gameOverRetryRect;
		gameGuiScript.gameOverRetryTexture = gameOverRetryTexture;
		gameGuiScript.gameOverLableRect = gameOverLableRect;
		gameGuiScript.gameOverLableTexture = gameOverLableTexture;
		gameGuiScript.gameOverTimeRect = gameOverTimeRect;
		gameGuiScript.gameOverTimeTexture = gameOverTimeTexture;
		gameGuiScript.gameOverDistanceRect = gameOverDistanceRect;
		gameGuiScript.gameOverDistanceTexture = gameOverDistanceTexture;
		gameGuiScript.gameOverScoreRect = gameOverScoreRect;
		gameGuiScript.gameOverScoreTexture = gameOverScoreTexture;
		gameGuiScript.gameOverHighScoreRect = gameOverHighScoreRect;
		gameGuiScript.gameOverHighScoreTexture = gameOverHighScoreTexture;
	}
	

}

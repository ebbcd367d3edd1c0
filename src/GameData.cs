/*
 * Keeps game-wide settings, counts, prices and message text in static fields, persisted through
 * the PlayerPrefs alias. The static constructor runs initData on first access, loading saved
 * values and writing the current defaults for keys that are missing. Each save method writes its
 * key and updates the field. Only saveScore, saveIndexMoto and saveSound flush at once; the rest
 * wait for a later FlushAllData. The language-dependent messages stay null until setZhCN or setEN
 * runs.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
public class GameData
{
	public const float wheelTimeTime = 10f;
	/// <summary>
	/// CarManager uses this for the spawn distance and for how far behind an obstacle is culled
	/// during play.
	/// </summary>
	public static float trackLength = 48f;
	public static float trackMaxLength = 144f;
    /// <summary>
    /// CarManager reads this each frame to pick the culling distance.
    /// </summary>
    public static GAMESTATE gameState;
    private const string KeyHighScore = "highscore";
    private const string KeyGrenade = "grenade";
    private const string KeyParticleBomb = "particleBomb";
    private const string KeyWheelTime = "wheelTime";
    private const string KeyDiamonds = "diamonds";
    private const string KeyIndexMoto = "indexMoto";
    private const string KeyUserName = "username";


    public const int grenadePrice = 30;

    public const int particleBombPrice = 30;

    public const int wheelTimePrice = 20;

    public const int removeAdsNeedDiamonds = 3000;

    /// <summary>
    /// Amount added per diamond pickup, and the number shown for it.
    /// </summary>
    public const int oneDiamondsCount = 1;

    public const int onePointGetDiamonds = 20;

    public const int moto2Price = 2000;
    public const int moto3Price = 8000;
    public const int moto4Price = 25000; 

    public static float moveYPerSecond = 50f;
    public static float highScore = 0;
    /// <summary>
    /// These defaults are used only on a first run, when they are written to storage because the
    /// keys are missing.
    /// </summary>
    public static int grenadeCount = 3;
    public static int particleBombCount = 3;
    public static int wheelTimeCount = 3;
    public static int diamonds;
    public static int indexMoto;
    /// <summary>
    /// Holds the launch count from before this launch; initData stores one more.
    /// </summary>
    public static int playGameCount = 0;
    public static string KeyPlayGameCount = "playGameCount";
    public static bool isSound = true;
    public static string KeyIsSound = "KeyIsSound";
    
    public static int retryCount;
    public static string username;

    public static string diamondsNotEnough;
    public static string unlockSuccess = "Unlock Success. Thank you.";
    public static string buySuccess;
    public static string inputNumber;
    public static string grenadeDesc = "Grenade Desc:\r\nThe explosive range of 5 m in diameter, all vehicles will be destroyed.";
    public static string liZiPaoDesc = "Particle Bomb Desc:\r\nThe vehicles that shot will be destroyed.";
    public static string shiGuanZhiLunDesc = "Wheel Bomb Desc:\r\nStart Wheel Time, all vehicles will be stopped for 10 seconds.";
    public static string removeAdsDesc = "Remove ads need 3000 diamonds, There is not enough diamonds.Please go to Shop to buy.";
    public static string removeAdsSuccess = "Remove Ads successfully, cost 3000 diamonds. Please restart the game.";
    public static string freeGetDiamondsDesc = "1 Point can exchange 20 diamonds";
    public static string liZiPaoZero = "There is not enough Particle Bombs.Please go to Shop to buy";
    public static string grenadeZero = "There is not enough Grenades.Please go to Shop to buy";
    public static string shiGuanZhiLunZero = "There is not enough Wheel Time.Please go to Shop to buy";
    
    public static string gameName = "Speed Sunset 3D";
    public static string packageName = "com.ixdanex.speedsunset";

	/// <summary>
	/// Runs initData once, before any static member is first used.
	/// </summary>
	static GameData()
    {
        initData();
    }

    /// <summary>
    /// Stores only a new best, but flushes every time.
    /// </summary>
    public static void saveScore(float hscore)
    {
        if (hscore > highScore)
        {
            PlayerPrefs.SetFloat(KeyHighScore, hscore);
            
            highScore = hscore;
        }
        FlushAllData();
    }

    /// <summary>
    /// Not flushed here; it is persisted at the next FlushAllData.
    /// </summary>
    public static void saveGrenade(int gCount)
    {
        PlayerPrefs.SetInt(KeyGrenade, gCount);
        grenadeCount = gCount;
    }

    public static void saveParticleBomb(int pbCount)
    {
        PlayerPrefs.SetInt(KeyParticleBomb, pbCount);
        particleBombCount = pbCount;
    }

    public static void saveWheelTime(int wt)
    {
        PlayerPrefs.SetInt(KeyWheelTime, wt);
        wheelTimeCount = wt;
    }

    /// <summary>
    /// Diamond pickups pass the current total plus oneDiamondsCount.
    /// </summary>
    public static void saveDiamonds(int dm)
    {
        PlayerPrefs.SetInt(KeyDiamonds, dm);
        diamonds = dm;
    }

    public static void saveIndexMoto(int im)
    {
        PlayerPrefs.SetInt(KeyIndexMoto, im);
        indexMoto = im;
        FlushAllData();
        
    }

    public static void saveUsername(string un)
    {
        PlayerPrefs.SetString(KeyUserName, un);
        username = un;
    }

    public static void saveSound(bool b)
    {
        PlayerPrefs.SetBool(KeyIsSound,b);
        isSound = b;
        FlushAllData();
    }

    /// <summary>
    /// Loads each saved value or, if the key is missing, writes the default. The play count is read
    /// and then stored plus one: a stored 4 leaves playGameCount at 4 and stores 5, while a first
    /// run stores 0 and then 1.
    /// </summary>
    static private void initData()
    {
        highScore = PlayerPrefs.GetFloat(KeyHighScore);
        if (!PlayerPrefs.HasKey(KeyPlayGameCount))
        {
            PlayerPrefs.SetInt(KeyPlayGameCount,0);
        }
        else
        {
           playGameCount  = PlayerPrefs.GetInt(KeyPlayGameCount);
            
        }

        if (!PlayerPrefs.HasKey(KeyIsSound))
        {
            PlayerPrefs.SetBool(KeyIsSound,true);
        }
        else
        {
            isSound  = PlayerPrefs.GetBool(KeyIsSound);
            
        }
        // Runs on every launch, after the count has been read.
        PlayerPrefs.SetInt(KeyPlayGameCount, playGameCount+1);

        if (!PlayerPrefs.HasKey(KeyGrenade))
        {
            PlayerPrefs. SetInt(KeyGrenade, grenadeCount);
        }
        else
        {
            grenadeCount = PlayerPrefs.GetInt(KeyGrenade);
        }

        if (!PlayerPrefs.HasKey(KeyParticleBomb))
        {
            PlayerPrefs.SetInt(KeyParticleBomb, particleBombCount);
        }
        else
        {
            particleBombCount = PlayerPrefs.GetInt(KeyParticleBomb);
        }

        if (!PlayerPrefs.HasKey(KeyWheelTime))
        {
            PlayerPrefs.SetInt(KeyWheelTime, wheelTimeCount);

        }
        else
        {
            wheelTimeCount = PlayerPrefs.GetInt(KeyWheelTime);
        }
        if (!PlayerPrefs.HasKey(KeyDiamonds))
        {
            PlayerPrefs.SetInt(KeyDiamonds, diamonds);
        }
        else
        {
            diamonds = PlayerPrefs.GetInt(KeyDiamonds);
        }
        indexMoto = PlayerPrefs.GetInt(KeyIndexMoto);
        username = PlayerPrefs.GetString(KeyUserName);
        FlushAllData();
    }

    public static void FlushAllData()
    {
        PlayerPrefs.Flush();
    }

    /// <summary>
    /// Sets the three language-dependent messages in Chinese; setEN sets the same three in English.
    /// </summary>
    public static void setZhCN()
    {
        diamondsNotEnough = "钻石不够,请到商城购买!";
        buySuccess = "购买成功.";
        inputNumber = "请输入数字.";
    }

    public static void setEN()
    {
        diamondsNotEnough = "There is not enough diamonds, Please go to Shop to buy.";
        buySuccess = "Purchase Successfully";
        inputNumber = "Please enter the number";
    }
}

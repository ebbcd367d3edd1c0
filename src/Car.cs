/*
 * Spawns lane obstacles (cars, trunks, large trunks) and diamond rows ahead of the player, moves
 * them forward, starts random lane changes, removes what falls behind, and awards pass scores
 * shown as floating text. Each spawn is placed beyond a shared frontier z (maxFarFromPlayer) and
 * pushes it further. updateCarManager also slides that frontier at carSpeed, so the gaps hold as
 * traffic moves. updateCarManager is the per-frame entry and is called from outside, since Update
 * is empty; the static player and moto must be set first. Most state is static, so every
 * CarManager instance shares it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One spawned obstacle: its scene object plus the lane and lane-change state that CarManager reads
/// and rewrites.
/// </summary>
public class Car  
{
    public GameObject carGo;

    /// <summary>
    /// Set once by playerPassCar, so an obstacle's score is paid only the first time the player
    /// reaches its z.
    /// </summary>
    public bool bPassed = false;

    /// <summary>
    /// Index into CarManager.posXs, whose order is x 2.54, -2.54, 0; chanageRoad rewrites it when a
    /// lane change ends.
    /// </summary>
    public int _lcr = 0;  // 0 -> left  1 ->right  2->center

    /// <summary>
    /// While true, updateCarManager calls chanageRoad for this car on every moving frame;
    /// chanageRoad clears it after 6 seconds.
    /// </summary>
    public bool bMoveLR = false;

    /// <summary>
    /// Time.time when the current lane change began; 0 means none has started, which is also how
    /// chanageRoad knows it still has to pick a side.
    /// </summary>
    public float rotateTime = 0f;

    /// <summary>
    /// Chosen once per change as 0 or 1 and reused on later frames, so a centre car keeps heading
    /// the same way.
    /// </summary>
    public int moveToLR = 0;  // _lcr == 2  has to determine where to go : left or right

    /// <summary>
    /// Each generator overwrites this: 50 for cars, 60 for trunks, 80 for large trunks.
    /// </summary>
    public int giveScore = 100;
	/// <summary>
	/// The ref parameters are only read; the prefab is cloned at the given position with no
	/// rotation.
	/// </summary>
	public Car(ref Vector3 vector,ref GameObject  carPrefs,int lcr)
	{
		carGo = Object.Instantiate(carPrefs, vector, Quaternion.identity) as GameObject;
        _lcr = lcr;
	}
}



public class CarManager : MonoBehaviour {
	/// <summary>
	/// Obstacle lengths along z; generators add half of each to centre the object past its gap,
	/// e.g. 4.85 / 2 = 2.425 and 6.711745 / 2 = 3.3558724.
	/// </summary>
	private const float carZlen = 4.85f;
    private const float trunkZlen = 4.9f;

    private const float largeTrunkZlen = 6.711745f;
    /// <summary>
    /// Z gap between consecutive diamonds in a row, and after the last one before the next spawn.
    /// </summary>
    private const float diamondsSpacing = 1.5f;
	public GameObject[] carPrefs;
    public GameObject[] trunkPref;

    public GameObject[] largeTrunkPref;

    public GameObject diamond;
    public Transform rotationToL;
    public Transform rotationToR;
    public Transform rotationToNo;
	/// <summary>
	/// Must be assigned before updateCarManager or generateCars runs, as both read its position.
	/// </summary>
	static public Transform player;
	static  List<Car> cars = new List<Car>();
    /// <summary>
    /// Lane x positions, filled in Start; their index order is what Car._lcr and moveToLR refer to.
    /// </summary>
    static private List<float> posXs = new List<float> ();

    /// <summary>
    /// Floating score texts; OnGUI draws each one until its doGui returns false.
    /// </summary>
    static public List<ShowNumber> passedCarScoreList = new List<ShowNumber>();

    private static List<GameObject> diamonds = new List<GameObject>();
	/// <summary>
	/// Toggled by setMove; when false, obstacles stay still and no lane-change candidate is chosen,
	/// though culling still runs.
	/// </summary>
	static private bool bMove = true;
    /// <summary>
    /// Spawn frontier z; 0 means unseeded, which generateCars treats as its first call.
    /// </summary>
    static private float maxFarFromPlayer = 0f;
    /// <summary>
    /// Percent chance per frame of starting a lane change, compared against a draw in [0, 100]; a
    /// value of 0.6 gives about 0.6 percent per frame.
    /// </summary>
    static private  float changeRoadRate;
    /// <summary>
    /// Scratch vector shared by the generators and chanageRoad; each fills or copies it before use.
    /// </summary>
    private Vector3 vector = new Vector3();
    static public  float carSpeed;
    private Quaternion rotationTo;
    /// <summary>
    /// -99999 is the no-explosion sentinel; grenadeDestroyCars sets a z, and the next
    /// updateCarManager consumes it.
    /// </summary>
    private float exploseZ = -99999f;

    /// <summary>
    /// Spawn count per generateCars call comes from Random.Range(min, max), whose int form excludes
    /// max.
    /// </summary>
    static  int makeCarRandomMin = 0;
    static  int makeCarRandomMax = 7;

    /// <summary>
    /// Gap before each obstacle, in multiples of its own length; adjustRate lowers dNMax as the
    /// player advances.
    /// </summary>
    static  float dNMin = 0.5f;
    static  float dNMax = 6.9f;
    /// <summary>
    /// Diamonds per row, with dINMax included because generateDiamond adds 1 to the exclusive upper
    /// bound.
    /// </summary>
    static  int dINMin = 1;
    static  int dINMax = 2;

    static  public  Moto moto;

    /// <summary>
    /// Raises difficulty with distance. At player z 2000: dNMax = 6.9 - 1 = 5.9, makeCarRandomMax =
    /// 9, makeCarRandomMin = 2 and changeRoadRate = 0.6. dNMax bottoms out at 1 from z 11800 on.
    /// </summary>
    public void adjustRate()
    {
        dNMax = Mathf.Clamp(6.9f - player.transform.position.z * 0.0005f, 1f, 6.9f);
        makeCarRandomMax = (int)Mathf.Clamp(7f + player.transform.position.z * 0.001f, 7f, 14f);
        makeCarRandomMin = (int)Mathf.Clamp(player.transform.position.z * 0.001f, 0f, 7f);
        changeRoadRate = Mathf.Clamp(player.transform.position.z * 0.0003f, 0.01f, 0.8f);
    }

    /// <summary>
    /// Restores start-of-run tuning; zeroing maxFarFromPlayer makes the next generateCars seed the
    /// frontier again.
    /// </summary>
    private void reSet()
    {
        maxFarFromPlayer = 0f;
        bMove = true;
        makeCarRandomMin = 0;
        makeCarRandomMax = 7;
        dNMin = 0.5f;
        dNMax = 6.9f;
        dINMin = 1;
        dINMax = 2;
        changeRoadRate = 0.01f;
        carSpeed = 11.2f;
    }

	/// <summary>
	/// The lane order added here fixes the meaning of every lane index; the two listeners connect
	/// diamond pickups and grenades to this manager.
	/// </summary>
	void Start () {
        posXs.Add(2.54f);
        posXs.Add(-2.54f);
        posXs.Add(0f);
        Messenger<int>.AddListener("showGetDiamonds", showGetDiamonds);
        Messenger<float>.AddListener("grenadeDestroyCars", grenadeDestroyCars);
        reSet();
	}
	
	void Update () {

	}

    /// <summary>
    /// Removing an expired text shifts later items down, so --i revisits the same index.
    /// </summary>
    void OnGUI()
    {
        for (int i = 0; i < passedCarScoreList.Count; ++i)
        {
            if( !passedCarScoreList[i].doGui() )
            {
                passedCarScoreList.Remove(passedCarScoreList[i]);
                --i;
            }
        }
    }

    /// <summary>
    /// The first call seeds the frontier half a track ahead and spawns one object; later calls
    /// spawn a random batch unless the frontier is already over two track lengths ahead. With
    /// trackLength 48 and player z 0, the seed is 24, and spawning pauses while the frontier is
    /// beyond 96.
    /// </summary>
    public void generateCars()
    {
        if (maxFarFromPlayer == 0f)
        {
            maxFarFromPlayer = player.position.z + GameData.trackLength * 0.5f;
            randomGenerateCar();
        }
        else
        {
            float playerZ = player.position.z;
            if (maxFarFromPlayer - playerZ > 2* GameData.trackLength)
            {
                return;
            }
            int makeCount = Random.Range(makeCarRandomMin, makeCarRandomMax);
            for (int i = 0; i < makeCount; ++i)
            {
                randomGenerateCar();
            }
        }
    }

    /// <summary>
    /// The int overload Random.Range(1, 10) yields 1 to 9, so 1-3 picks a car, 4-6 a trunk, 7-8 a
    /// diamond row and 9 a large trunk.
    /// </summary>
    public void randomGenerateCar()
    {
        float random = Random.Range(1, 10);
        if (random <= 3.1f)
        {
            generateCar();
        }
        else if (random > 3.1 && random <= 6.2)
        {
            generateTrunks();
        }
        else if (random > 6.2 && random <= 8.2)
        {
            generateDiamond();
        }
        else{
            generateLargeTrunks();
        }
        

    }

    /// <summary>
    /// Places a car in a random lane a random gap past the frontier, then moves the frontier to the
    /// car's far end. With frontier 100 and dis 2: z = 100 + 9.7 + 2.425 = 112.125, and the
    /// frontier becomes 114.55.
    /// </summary>
    public void generateCar()
    {
		float dis = Random.Range(dNMin, dNMax);
		int index = Random.Range(0, 3);
		vector.x = posXs [index];
		vector.y = 0.07f;
		vector.z = maxFarFromPlayer + dis * carZlen + 2.425f;
		maxFarFromPlayer = vector.z + 2.425f;
		int randomCar = Random.Range (0, carPrefs.Length);
		Car car = new Car(ref vector,ref carPrefs[randomCar],index);
        car.giveScore = 50;
        cars.Add(car);
    }

    /// <summary>
    /// Same placement as generateCar, using the trunk length and its half.
    /// </summary>
    public void generateTrunks()
    {
		float dis = Random.Range(dNMin, dNMax);
		int index = Random.Range(0, 3);
		vector.x = posXs [index];
		vector.y = 0.07f;
		vector.z = maxFarFromPlayer + dis * trunkZlen + 2.45f;
		maxFarFromPlayer = vector.z + 2.45f;
		int randomCar = Random.Range (0, trunkPref.Length);
		Car car = new Car(ref vector,ref trunkPref[randomCar],index);
        car.giveScore = 60;
        cars.Add(car);

    }

    /// <summary>
    /// Same placement as generateCar, using the large trunk length and its half.
    /// </summary>
    public void generateLargeTrunks()
    {
        float dis = Random.Range(dNMin, dNMax);
        int index = Random.Range(0, 3);
        vector.x = posXs[index];
        vector.y = 0.07f;
        vector.z = maxFarFromPlayer + dis * largeTrunkZlen + 3.3558724f;
        maxFarFromPlayer = vector.z + 3.3558724f;
        int randomCar = Random.Range(0, largeTrunkPref.Length);
        Car car = new Car(ref vector, ref largeTrunkPref[randomCar], index);
        car.giveScore = 80;
        cars.Add(car);
    }

    /// <summary>
    /// Lays a row of diamonds in one lane, starting one spacing past the frontier; diamonds are
    /// never moved, only culled. With frontier 100 and two diamonds, they land at 101.5 and 103,
    /// and the frontier moves to 104.5.
    /// </summary>
    public void generateDiamond()
    {
        int index = Random.Range(0, 3);
        vector.x = posXs[index];
        vector.y = 0.4f;

        int diamCount = Random.Range(dINMin, dINMax + 1);
        for (int i = 0; i < diamCount; ++i)
        {
            vector.z = maxFarFromPlayer + diamondsSpacing * (i + 1);
            GameObject diamGo = Object.Instantiate(diamond, vector, Quaternion.identity) as GameObject;
            diamGo.transform.Rotate(Vector3.right, -90f);
            diamonds.Add(diamGo);
        }
        maxFarFromPlayer = vector.z + diamondsSpacing;

    }

    /// <summary>
    /// Runs each frame in a fixed order: retune, spawn, slide the frontier, move and cull
    /// obstacles, maybe start one lane change, cull diamonds, score passes, then apply any pending
    /// grenade.
    /// </summary>
    public void updateCarManager()
    {
        adjustRate();
        generateCars();
        float deltaTime = Time.deltaTime;
        // Index and distance of the nearest obstacle more than 8.5 ahead of the player, which is
        // the only lane-change candidate this frame.
        int maxZCarIndex = -1;
        float minD = 1e6f;
        float d = 0f;

        //  player passed pass distance , car z increase ,if not ,maxFarFromPlayer increase
        if (maxFarFromPlayer != 0f)
        {
            maxFarFromPlayer += carSpeed * deltaTime;
        }
        for (int i = 0; i < cars.Count; ++i)
        {
            if (GameData.gameState == GAMESTATE.GamePlay) //经过玩家的车 就移除
            {

                // During play, an obstacle is removed once it is a full track length behind the
                // player.
                if (cars[i].carGo.transform.position.z + GameData.trackLength < player.position.z)
                {
                    Object.Destroy(cars[i].carGo);
                    cars.Remove(cars[i]);
                    --i;
                }
                else
                {
                    if (bMove)
                    {
                        d = cars[i].carGo.transform.position.z - player.position.z;
                        // Obstacles within 8.5 of the player are not candidates, so a lane change
                        // only starts farther ahead.
                        if (d > 8.5f && d < minD)
                        {
                            minD = d;
                            maxZCarIndex = i;
                        }
                        Car car = cars[i];
                        if (car.bMoveLR)
                        {
                            chanageRoad(ref car);
                        }
                        cars[i].carGo.transform.Translate(new Vector3(0f, 0f, carSpeed * deltaTime), Space.World);

                    }

                }
            }
            else if (GameData.gameState == GAMESTATE.GameOver) //经过玩家的车 就移除
            {

                // After game over, the cull distance shrinks to 5, and no lane-change candidate is
                // tracked.
                if ((cars[i].carGo.transform.position.z + 5f) < player.position.z)
                {
                    Object.Destroy(cars[i].carGo);
                    cars.Remove(cars[i]);
                    --i;
                }
                else
                {
                    if (bMove)
                    {
                        Car car = cars[i];
                        if (car.bMoveLR)
                        {
                            chanageRoad(ref car);
                        }
                        cars[i].carGo.transform.Translate(new Vector3(0f, 0f, carSpeed * deltaTime), Space.World);

                    }

                }
            }

        }

        {

            // At most one lane change starts per frame, and only for a candidate under 50 ahead
            // that is not already changing; its z goes with the sound event.
            float r = Random.Range(0f, 100f);
            if (r <= changeRoadRate && maxZCarIndex >= 0 && minD < 50f && !cars[maxZCarIndex].bMoveLR)
            {
                cars[maxZCarIndex].bMoveLR = true;
                Messenger<float>.Broadcast("PlayChangeRoadsMusic", cars[maxZCarIndex].carGo.transform.position.z);
            }
        }


        // Diamonds are culled once they are 10 behind the player.
        for (int i = 0; i < diamonds.Count; ++i)
        {
            if (diamonds[i].transform.position.z < player.position.z - 10f)
            {
                Object.Destroy(diamonds[i].gameObject);
                diamonds.Remove(diamonds[i]);
                --i;
            }
        }

        playerPassCar();

        // Cars within 6 of the blast z on either side are destroyed; the sentinel is then restored
        // so the blast applies once.
        if (exploseZ != -99999f)
        {

            for (int i = 0; i < cars.Count; ++i)
            {
                if (Mathf.Abs(cars[i].carGo.transform.position.z - exploseZ) <= 6f)
                {

                    Object.Destroy(cars[i].carGo);
                    cars.Remove(cars[i]);
                    --i;

                }
            }
            exploseZ = -99999f;

        }

    }

    /// <summary>
    /// Pays each obstacle's score on the first frame the player's z reaches its z, and queues a
    /// floating number over its lane. The x is the centre for lane 2, a quarter width for 1 and
    /// three quarters otherwise, at 67 percent of screen height.
    /// </summary>
    public void playerPassCar()
    {
        for (int i = 0; i < cars.Count; ++i)
        {
            float carZ = cars[i].carGo.transform.position.z;
            if (!cars[i].bPassed)
            {
                if (player.transform.position.z >= carZ)
                {
                    moto.passedCarScore += cars[i].giveScore;
                    cars[i].bPassed = true;
                    
                    float posX;
                    switch (cars[i]._lcr)
                    {
                        case 2:
                            posX = Screen.width * 0.5f;
                            break;
                        case 1:
                            posX = Screen.width * 0.25f;
                            break;
                        default:
                            posX = Screen.width * 0.75f;
                            break;
                    }
                    ShowNumber flyText = new ShowPassedCarScore(cars[i].giveScore, posX, Screen.height * 0.67f);

                    passedCarScoreList.Add(flyText);

                }
            }

            
        }
    }
    /// <summary>
    /// Listener for the showGetDiamonds message; maps the lane code to screen x the same way
    /// playerPassCar does.
    /// </summary>
    public void showGetDiamonds(int lcr)
    {
        float posX;
        switch (lcr)
        {
            case 2:
                posX = Screen.width * 0.5f;
                break;
            case 1:
                posX = Screen.width * 0.25f;
                break;
            default:
                posX = Screen.width * 0.75f;
                break;
        }
        ShowNumber flyText = new ShowGetDiamonds(GameData.oneDiamondsCount, posX, Screen.height * 0.67f);
        passedCarScoreList.Add(flyText);
    }

    /// <summary>
    /// Eases a car across lanes over 6 seconds: side lanes head to the centre, and the centre lane
    /// heads to a side picked on the first frame. The body tilts toward rotationTo for the first 2
    /// seconds, then back toward rotationToNo. At 6 seconds the flag and timer clear and _lcr takes
    /// the new lane.
    /// </summary>
    private void chanageRoad(ref Car car)
    {
        switch (car._lcr)
        {
            case 0:
                vector = car.carGo.transform.position;
                vector.x = posXs[2];
                rotationTo = rotationToL.rotation;
                break;
            case 1:
                vector = car.carGo.transform.position;
                vector.x = posXs[2];
                rotationTo = rotationToR.rotation;
                break;
            case 2:

                vector = car.carGo.transform.position;
                // rotateTime is still 0 only on the first frame, because it is stamped after this
                // switch.
                if (car.rotateTime == 0f)
                {
                    int nextIndex = Random.Range(0, 2);
                    vector.x = posXs[nextIndex];
                    if (nextIndex == 0)
                    {
                        rotationTo = rotationToR.rotation;

                    }
                    else
                    {
                        rotationTo = rotationToL.rotation;
                    }
                    car.moveToLR = nextIndex;

                }
                else
                {
                    vector.x = posXs[car.moveToLR];
                    if (car.moveToLR == 0)
                    {
                        rotationTo = rotationToR.rotation;
                    }
                    else
                    {
                        rotationTo = rotationToL.rotation;
                    }
                }


                break;
        }

        // Moving a fraction of the remaining distance each frame slows the car as it nears the
        // target lane; at 60 fps that is 0.75 / 60, about 1.25 percent per frame.
        car.carGo.transform.position = Vector3.Lerp(car.carGo.transform.position, vector, Time.deltaTime * 0.75f);

        if (car.rotateTime == 0f)
        {
            car.rotateTime = Time.time;
        }

        float dTime = Time.time - car.rotateTime;
        //header of car  come to right  0- 2  2- 1
        if (dTime > 2f)
        {
            car.carGo.transform.rotation = Quaternion.Slerp(car.carGo.transform.rotation, rotationToNo.rotation, Time.deltaTime * 2.5f);
        }
        else if (dTime < 2f)
        {
            car.carGo.transform.rotation = Quaternion.Slerp(car.carGo.transform.rotation, rotationTo, Time.deltaTime * 2.5f);
        }

        // A centre car adopts its chosen side, and a side car becomes centre.
        if (Time.time - car.rotateTime >= 6f)
        {
            car.bMoveLR = false;
            car.rotateTime = 0f;
            switch (car._lcr)
            {
                case 0:
                case 1:
                    car._lcr = 2;
                    break;
                case 2:
                    car._lcr = car.moveToLR;
                    break;
            }
        }

    }

    public void destroyAllCars()
    {
        // ++i and --i cancel, so i stays 0 and the head is removed until the list is empty.
        for (int i = 0; i < cars.Count; ++i, --i)
        {
            Object.Destroy(cars[i].carGo);
            cars.Remove(cars[i]);

        }

        for (int i = 0; i < diamonds.Count; ++i, --i)
        {
            Object.Destroy(diamonds[i].gameObject);
            diamonds.Remove(diamonds[i]);
        }

        // reSet puts the spawn frontier back to 0, so the next generateCars seeds from the player
        // again.
        reSet();
    }

    /// <summary>
    /// Only records the z; the destruction happens in the next updateCarManager.
    /// </summary>
    public void grenadeDestroyCars(float z)
    {
        exploseZ = z;

    }

    public void setMove(bool b)
    {
        bMove = b;
    }
   
}

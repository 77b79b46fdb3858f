/*
 * Runs one helicopter parking level. It reads the chosen vehicle and level from PlayerPrefs and
 * places the player and the parking target at spawn points taken from a per-level table. It then
 * plays the intro and tracks checkpoints, parking, coins, crashes and time until an end path
 * fires. HelicopterMovement and ParkingTrigger call back into checkPoint, collisioneffect and
 * enemyDown. The shared GameStart flag lets LevelComplete, Timeup and levelFailed act only once
 * per run. UI panels are switched by index through SetActiveItem, and lastUi remembers the latest
 * choice.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GamePlay : MonoBehaviour
{
 
    /// <summary>
    /// Camera distance and height pairs; only row 0 is read, by loadGameAssets.
    /// </summary>
    float[,] cameraP = new float[,]{{10f,4f},{12f,6f},{9f,4f},{9f,5f}};
    /// <summary>
    /// Percentage of checkpoint rings needed to win, indexed by level minus one; level 6 needs 60.
    /// </summary>
    int[] levelTarget = new int[]{50,50,50,50,50, 60,60,65,65,70,70,75,75,80,80,85,90,90,95,95 };
	/// <summary>
	/// Row 0 of extraTime and levelTimer are indexed by level minus one; loadGameAssets adds both
	/// plus 10, so level 3 starts with 80 + 45 + 10 = 135 seconds.
	/// </summary>
	int[,] extraTime = new int[,]{{50,50,45,45,40,40,35,35,30,30,25,25,20,20,10,10,5,5,5,5}};
	int[,] levelTimer = new int[,]{{50,90,80,70,70,75,50,55,80,80,60,60,75,75,65,65,55,70,85,70}};
 	
	/// <summary>
	/// For each level, a pair of child indices under playerPos: the spawn point, then the parking
	/// spot. Level 1 uses {6,7}, so it spawns at child 6 and parks at child 7.
	/// </summary>
	int[,] levelPath = new int[,]{{6,7},{9,8},{0,14},{17,14},
										 {4,3},{2,3},{0,10},{17,15},
										 {4,15},{2,14},{4,5},{6,11},
										 {2,16},{19,1},{0,5},{0,1},
										 {12,13},{4,18},{0,18},{17,6}};


	/// <summary>
	/// Set by StartTimer and cleared by each end path; Escape handling and the end methods check
	/// it.
	/// </summary>
	public static bool GameStart = false;
	/// <summary>
	/// Parking areas still to reach; totalParking minus this value is the index of the active area.
	/// </summary>
	public static int ParkingAreaLeft = 0;
	public static int TotalCoin = 0;
	/// <summary>
	/// Index of the panel most recently shown; warning_cancel restores it, and Update ignores
	/// Escape while it is 10.
	/// </summary>
	int lastUi; 
	/// <summary>
	/// First child of the active parking area; ParkingTrigger turns it white while the player is
	/// inside and yellow on exit.
	/// </summary>
	public static GameObject parkingBG; //Debug
	
	public  GameObject[] UI,parkingArea,bornArea,Players;
	public  GameObject arrow;
	public  GameObject arrow1;
	public  GameObject shadow;
	public Sprite[] startImage;
	public GameObject[] circlePoint;
	GameObject circlePointContainer;
	public Text FPS;
	

	Image CollisionSprite;
	Text TargetText,PText,coinText,ScoreText;
	int[] tempObj;
	int CarNumber;
	int currentlevel;
	int totalParking,totalParked;
	int life,levelscore;
	/// <summary>
	/// checkPointTarget is a float, so the percentage computed in Initialize keeps its fraction
	/// until playAnimation truncates it.
	/// </summary>
	float checkPointTarget,circleNumber;
	GameObject[] circle;
	public int checkPointDone;
	string player_name;
	Text Distance_Text;
	bool showTime;


	GameObject player;
	soundControll soundhandler;
	public AudioClip crashSound;
	AudioSource crashSoundSource;

	public AudioSource engineSound;
 

    public GameObject cameraMainATM,camera1,camera2;
    HelicopterMovement player_State;
    heliDoorAnim doorst;
    public GameObject playerPos;
    public GameObject circleMain;
    int levelname;

	bool sceneLoaded;
	string admobid;

	public GameObject helicopter_audio;
	public GameObject character;
	public GameObject park;
    AD Ad; 
    /// <summary>
    /// Starts the loading coroutine, then sets up a crash sound source at the saved effects volume
    /// and keeps the screen awake.
    /// </summary>
    void Start()
	{
        Ad = GetComponent<AD>();
		GameStart = false;
		TotalCoin = 0;
		FPS.text = "Start";
		 StartCoroutine(Initialize());
		crashSoundSource = gameObject.AddComponent<AudioSource> ();
		crashSoundSource.clip = crashSound ;
		crashSoundSource.volume = PlayerPrefs.GetFloat ("SFXVolumeLevel");  
		crashSoundSource.rolloffMode = AudioRolloffMode.Custom;
		soundhandler = transform.GetComponent<soundControll>();
		soundhandler.sound_();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	
	void Update()
	{
        // Only while an unparked area remains, the arrow points at it and the distance is shown;
        // dividing by 1000 and rounding to hundredths turns a 2347-unit gap into "Dist 2.35 Km".
        if (totalParking-ParkingAreaLeft<parkingArea.Length)
        {
            arrow.transform.LookAt(parkingArea[totalParking - ParkingAreaLeft].transform);
            Vector3 a = Players[0].transform.position;
            Vector3 b = parkingArea[totalParking - ParkingAreaLeft].transform.position;
            float distance = Mathf.Round((a - b).magnitude / 1000 * 100) / 100;
            Distance_Text.text = "Dist " + distance + " Km";

        }



        // Escape toggles pause only after loading has finished and play has started.
        if (Input.GetKeyDown (KeyCode.Escape) &&  sceneLoaded && GameStart) {

            // Escape is ignored while panel 10 is shown.
            if(lastUi==10)
            {
                return;
            }
            RandomAd.AdLoaded = false;

            // UI[3] is the panel Pause shows, so its state decides between pausing and resuming.
            if (!UI [3].activeSelf) {
				Pause ();
			} else {
				Time.timeScale = 1;
				Resume ();
			}
		}
	}
	/// <summary>
	/// Begins play: shows panel 5 and the second arrow, then runs the intro in startgame.
	/// </summary>
	public void StartTimer()
	{
	
		GameStart = true;
		tempObj = new int[]{5};
		SetActiveItem(tempObj); 
		lastUi=5;
		arrow1.SetActive (true);
		StartCoroutine (startgame ());
			
	}

	/// <summary>
	/// Opens the door and lets the character walk for five seconds, then enables the follow camera
	/// and starts the engine lift. The rigidbody turns non-kinematic 0.2 s after play panels 5 and
	/// 7 appear, so physics acts only from then on.
	/// </summary>
	IEnumerator startgame()
	{
		
		doorst.opendoor();
		character.SetActive (true);
		character.GetComponent<char_walk> ().enabled = true;
		yield return new WaitForSeconds(5);
		MonoBehaviour _cameraMainATM = cameraMainATM.GetComponent ("PlayerCameraATM") as MonoBehaviour;
		_cameraMainATM.enabled = true;

		// player_State is first assigned here, so UP, down, Timeup, offvehiclecontrol and the
		// other methods that use it need startgame to have reached this point.
		player_State= (HelicopterMovement)FindObjectOfType(typeof(HelicopterMovement));
		player_State.enginebttn ();
		
		helicopter_audio.GetComponent<AudioSource> ().volume=PlayerPrefs.GetFloat("SFXVolumeLevel");
        tempObj = new int[2] { 5, 7 };
        SetActiveItem(tempObj); 
		lastUi=7;
		yield return new WaitForSeconds(0.2f);
		Players[0].GetComponent<Rigidbody>().isKinematic=false;
        park.SetActive(true);
	}

	// Loading Level

	IEnumerator Initialize()
	{
		
		// loadCar must run first, because loadGameAssets reads currentlevel, which loadCar sets.
		loadCar();
		loadGameAssets();
		loadConfigure();
		// Panel 6 is shown while loading.
		tempObj = new int[]{6};
		SetActiveItem(tempObj);
		lastUi=6;

		yield return new WaitForSeconds(1f);

		transform.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("VolumeLevel");
		transform.GetComponent<AudioSource> ().enabled =true;
		yield return new WaitForSeconds(0.5f);

		// Checkpoint rings carry the Enemy tag; the target is their count scaled by the level
		// percentage, so 40 rings at 60 gives 24.
		circle = GameObject.FindGameObjectsWithTag("Enemy");
		circleNumber=circle.Length;
		checkPointTarget= (circleNumber/100)*levelTarget[currentlevel-1];
		checkPointDone=0;
		yield return new WaitForSeconds(7);
		camera1.SetActive(true);
		camera2.SetActive(false);

		// doorst is found only after the waits above, so startgame must not run before Initialize
		// reaches this line.
		doorst= (heliDoorAnim)FindObjectOfType(typeof(heliDoorAnim));
		
		sceneLoaded = true;
		// Loading ends with panel 8; from here sceneLoaded lets Escape work.
		tempObj = new int[]{8};
		SetActiveItem(tempObj);
		lastUi=8;
		yield return new WaitForSeconds(0.5f);
		
		
		updateGameStatus();

        Ad.RequestInterstitial();
	}
 
 	/// <summary>
 	/// Handles the time-out dialog by event code. With 0, fewer than 50 coins ends the level at
 	/// once; otherwise panel 10 is shown and flight input is frozen. With 1, the level ends. With
 	/// 2, 50 coins buy 10 more seconds and flight control returns on the play panels.
 	/// </summary>
 	public void timeUpPanel(int _event )
	{
		if (_event == 0)
		{
            if (PlayerPrefs.GetInt("Coin") < 50)
            {
                Timeup();
            }
           else
            {
                tempObj = new int[] { 10 };
                SetActiveItem(tempObj);
                lastUi = 10;
                player_State.enginestart = false;
                player_State.planecontrol = false;
            }
          
        }


		else if(_event==1)
		{
			Timeup();
		}
		else if (_event==2)
		{
            tempObj = new int[] { 5,7 };

            SetActiveItem(tempObj);

            lastUi=7;
			timer.timeLeft = 10;
			player_State.enginestart = false;
			player_State.planecontrol = true;
			PlayerPrefs.SetInt("Coin",(PlayerPrefs.GetInt("Coin")-50));
			updateGameStatus();
			
		}
	}
	/// <summary>
	/// Refreshes the coin, total score and life/parking labels; the label objects come from
	/// loadGameAssets, so this must not run before it.
	/// </summary>
	public void updateGameStatus()
	{
			coinText.text = "Coin : " + PlayerPrefs.GetInt("Coin") + "";
			ScoreText.text = "Score : " + PlayerPrefs.GetInt("TotalScore");
			PText.text= life + "  /  P : " + ParkingAreaLeft;
	}
	
	/// <summary>
	/// Maps the saved "car" choice to its progress key. levelname is that progress plus one, the
	/// next level to unlock, which LevelComplete compares with currentlevel. Any value other than 1
	/// to 4 falls back to LevelCompleted and leaves CarNumber at 0.
	/// </summary>
	public void loadCar()
	{
			player_name = "car" + PlayerPrefs.GetInt("car");
			if (player_name == "car1")
			{ 
				levelname = PlayerPrefs.GetInt("Car1Level")+1;
				CarNumber = 1;
			}
			else if (player_name == "car2")
			{
				levelname = PlayerPrefs.GetInt("Car2Level")+1;
				Debug.Log(levelname + " levelname");
				CarNumber = 2;
			}
			else if (player_name == "car3")
			{
				levelname = PlayerPrefs.GetInt("Car3Level")+1;
				Debug.Log(levelname + " levelname");
				CarNumber = 3;
			}
			else if (player_name == "car4")
			{
				levelname = PlayerPrefs.GetInt("Car4Level")+1;
				Debug.Log(levelname + " levelname");
				CarNumber = 4;
			}
			else
			{
				levelname = PlayerPrefs.GetInt("LevelCompleted")+1;
				Debug.Log(levelname + " levelname");
			}

		
			currentlevel =PlayerPrefs.GetInt("CurrentLevel");
		
		// Spawn point markers are hidden; only their transforms are used.
		for (int i=0;i<playerPos.transform.childCount;i++)
		{
			playerPos.transform.GetChild(i).GetComponent<Renderer>().enabled=false;
		}
		// currentlevel must be 1 to 20 here, since it picks a levelPath row as level minus one.
		transform.position = playerPos.transform.GetChild(levelPath[currentlevel-1,0]).transform.position;
		transform.rotation = playerPos.transform.GetChild(levelPath[currentlevel-1,0]).transform.rotation;

		parkingArea [0].transform.position = playerPos.transform.GetChild (levelPath[currentlevel-1,1]).transform.position;
		parkingArea [0].transform.rotation = playerPos.transform.GetChild (levelPath[currentlevel-1,1]).transform.rotation;

		bornArea [0].transform.position = playerPos.transform.GetChild (levelPath[currentlevel-1,0]).transform.position;
		bornArea [0].transform.rotation = playerPos.transform.GetChild (levelPath[currentlevel-1,0]).transform.rotation;
		

  
		Players[0].transform.rotation=transform.rotation;
		Players[0].transform.position=transform.position;                           
 	    // Parenting to the player makes this object and its children, including child 1 that
 	    // collisioneffect activates, follow the helicopter.
 	    transform.parent = Players[0].transform;

  		// ParkingTrigger reads this static reference.
  		ParkingTrigger.PlayerCar = Players[0];
 				
	}
	/// <summary>
	/// Finds the HUD labels by name, applies the row 0 camera settings to both camera scripts'
	/// static fields, sets the level countdown and starts life at 1, so the first hit during play
	/// ends the level.
	/// </summary>
	public void loadGameAssets()
	{
	    
	    PText = GameObject.Find("P_txt").GetComponent<Text>();
	    Distance_Text = GameObject.Find("Distance_mesh").GetComponent<Text>();
	    coinText = GameObject.Find ("coin_txt").GetComponent<Text>();
	    ScoreText = GameObject.Find("score_txt").GetComponent<Text>();
		

        PlayerCameraATM._distance = cameraP[0,0];
        PlayerCameraATM._height = cameraP[0,1];
        PlayerCamera._distance = cameraP[0,0];
        PlayerCamera._height = cameraP[0,1];

		
		timer.currentLevel=currentlevel;
        timer.timeLeft = levelTimer[0,currentlevel-1]+extraTime[0,currentlevel-1]+10;
       
		CollisionSprite= GameObject.Find("CollisionSprite").GetComponent<Image>();
		CollisionSprite.enabled = false;

		for(int i=0;i<parkingArea.Length;i++)
		{
			if(CarNumber==1)
			{
			}
				if(CarNumber==2)
			{
			}

		}
		life=1;
		
		updateGameStatus();
		// The first parking area's marker starts yellow; enemyDown moves parkingBG to each later
		// area.
		parkingBG = parkingArea[0].transform.GetChild(0).gameObject; // Debug
		parkingBG.GetComponent<Renderer>().material.color=Color.yellow;
		shadow.SetActive(false);
	}

	/// <summary>
	/// Each coin adds 100 to the run total and to the saved balance; saveScore weights TotalCoin by
	/// 10, so one coin is worth 1000 points.
	/// </summary>
	public void coinCollected()
	{
				TotalCoin += 100;
			int a = PlayerPrefs.GetInt("Coin") + 100;
			PlayerPrefs.SetInt("Coin", a);
		updateGameStatus();

  	}
  

	public void loadConfigure()
	{
		// Every parking area counts as one stop, and ParkingAreaLeft starts at the full count.
		totalParking = parkingArea.Length;
		ParkingAreaLeft=totalParking/1;	
	}

	/// <summary>
	/// Called when the player enters the active parking trigger. StartCoroutine runs playAnimation
	/// up to its first yield at once, so ParkingAreaLeft is already decremented below and the index
	/// picks the next area: with 3 areas and 2 left, area 1 is activated. Clearing parked lets that
	/// next trigger count.
	/// </summary>
	public void enemyDown()
	{
		StartCoroutine(playAnimation());
		if(ParkingAreaLeft!=0)
		{
			parkingArea [totalParking - ParkingAreaLeft]. SetActive (true);
			ParkingTrigger.parked=false;
			parkingBG = parkingArea[totalParking - ParkingAreaLeft].transform.GetChild(0).gameObject; // Debug
		}
	}

 

	public void checkPoint()//Checkpoint 
	{
		checkPointDone++;
		updateGameStatus();
	}
	
	/// <summary>
	/// Runs on every physics collision. Life never drops below 0; once it reaches 0 during play,
	/// the level fails, the engine sound stops and the crash sound plays. The hit overlay shows for
	/// 1.5 s each time.
	/// </summary>
	public IEnumerator collisioneffect()
    { 
		if(life>0){
		life--;
		}
		if(life<=0 && GameStart)
		{
			transform.GetChild(1).gameObject.SetActive(true);
			levelFailed();
			engineSound.Stop();
			crashSoundSource.Play();
		}
		updateGameStatus();
		CollisionSprite.enabled  = true;
        yield return new WaitForSeconds(1.5f);
  		CollisionSprite.enabled  = false;
     }
	/// <summary>
	/// Turns every panel off, then back on only if its index is in obj; {5,7} leaves just UI[5] and
	/// UI[7] showing, and indices outside UI have no effect.
	/// </summary>
	public void SetActiveItem(int[] obj)
	{
		for (int i=0; i<UI.Length; i++) {
			UI[i].SetActive (false);
			for (int j=0;j<obj.Length;j++) {
				if (obj [j] == i) {
					UI[i].SetActive (true);
				}
			}
		}
	}
	/// <summary>
	/// Button handlers that forward vertical input to the helicopter.
	/// </summary>
	public void UP()
	{
		player_State.upward ();
	}
	public void UPExit()
	{
		player_State.upward_exit ();
	}
	public void down()
	{
		player_State.downward ();
	}

	/// <summary>
	/// Stops the follow camera, calls muteSound, shows an interstitial and freezes time under panel
	/// 3.
	/// </summary>
	public void Pause()
	{
		MonoBehaviour _cameraMainATM = cameraMainATM.GetComponent ("PlayerCameraATM") as MonoBehaviour;
		_cameraMainATM.enabled = false;
		RandomAd.AdLoaded = false;
		soundhandler.muteSound ();
        Ad.ShowInterstitial();
        Time.timeScale = 0;
        tempObj = new int[]{3};
		SetActiveItem(tempObj);
		lastUi=3;
	}


	/// <summary>
	/// Undoes Pause: calls muteSound again, restarts time, brings back play panels 5 and 7 and
	/// requests the next interstitial.
	/// </summary>
	public void Resume()
	{
		MonoBehaviour _cameraMainATM = cameraMainATM.GetComponent ("PlayerCameraATM") as MonoBehaviour;
		_cameraMainATM.enabled = true;
		soundhandler.muteSound ();
		Time.timeScale = 1;
        tempObj = new int[2] { 5, 7 };
        SetActiveItem(tempObj);
		lastUi=7;

        Ad.RequestInterstitial();
    }


	/// <summary>
	/// Saves the next level number and loads its scene; levels share eight scenes, so levels 1, 6,
	/// 11 and 16 all load Level1. A number outside 1 to 20 loads nothing.
	/// </summary>
	public void Next()
	{
		PlayerPrefs.SetInt("CurrentLevel",currentlevel+1);
		int level = PlayerPrefs.GetInt ("CurrentLevel");

		if( level==1  || level==6 || level==11 || level==16)
		{
			Application.LoadLevel("Level1");
		}
		else if ( level==2)
		{
			Application.LoadLevel("Level2");
		}
		else if ( level==7)
		{
			Application.LoadLevel("Level3");
		}
		else if ( level==12)
		{
			Application.LoadLevel("Level4");
		}
		else if ( level==17)
		{
			Application.LoadLevel("Level5");
		}
		else if ( level==3 || level==8 || level==13 || level==18)
		{
			Application.LoadLevel("Level6");
		}
		else if ( level==4 || level==9 || level==14 || level==19)
		{
			Application.LoadLevel("Level7");
		}
		else if ( level==5 || level==10 || level==15 || level==20)
		{
			Application.LoadLevel("Level8");
		}
	}
	public void Retry()
	{
		// Scene changes reset the time scale first, since Pause may have left it at 0.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
		print ("Retry");

	}
	public void Level()
	{
		print ("Level");
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");
	}
	public void Menu()
	{
		print ("Menu");
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");

	}

	/// <summary>
	/// Restores play after a dialog: time resumes, GameStart is set again and the panel in lastUi
	/// comes back, with panel 5 added when it was 7.
	/// </summary>
	public void warning_cancel()
	{
		Time.timeScale = 1;
		RandomAd.AdLoaded = false;
		GameStart = true;
		if(lastUi==7)
		{
			tempObj = new int[]{5,7};
			SetActiveItem(tempObj);
		}
		else
		{
			tempObj = new int[]{lastUi};
			SetActiveItem(tempObj);
		}
	}

	public void Quit_app()
	{
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");

	}

	/// <summary>
	/// Ends flight input; levelcomplete keeps the rotors turning.
	/// </summary>
	public void offvehiclecontrol()
	{ 
		player_State.levelcomplete =true;
		tempObj = new int[]{5};
		SetActiveItem(tempObj);
		lastUi=5;
		player_State.planecontrol = false;
		player_State.enginestart = false;
	}

	/// <summary>
	/// The GameStart guard makes this run once per run. Progress for the chosen vehicle advances
	/// only when this level is its next one to unlock and not level 20, so replaying an earlier
	/// level unlocks nothing. Level 20 shows panel 2 and other levels panel 0; the score is then
	/// saved as a win.
	/// </summary>
	public void LevelComplete()
	{
		if(!GameStart) //solved game ended two time
		{
			return;
		}
		GameStart= false;

		if( levelname==currentlevel && currentlevel<20)
		{
			if(player_name == "car1")
			{
				int a = PlayerPrefs.GetInt("Car1Level");
				PlayerPrefs.SetInt("Car1Level",a+1);
			}
			else if(player_name == "car2")
			{
				int a = PlayerPrefs.GetInt("Car2Level");
				PlayerPrefs.SetInt("Car2Level",a+1);
			}
			else if(player_name == "car3")
			{
				int a = PlayerPrefs.GetInt("Car3Level");
				PlayerPrefs.SetInt("Car3Level",a+1);
			}
			else if(player_name == "car4")
			{
				int a = PlayerPrefs.GetInt("Car4Level");
				PlayerPrefs.SetInt("Car4Level",a+1);
			}
			else
			{
				int level  = PlayerPrefs.GetInt("LevelCompleted");
				PlayerPrefs.SetInt("LevelCompleted",level+1);
			}
		}
		if(currentlevel == 20)
		{
			tempObj = new int[]{2};
			SetActiveItem(tempObj);
			lastUi=2;
		}
		else
		{
			tempObj = new int[]{0};
			SetActiveItem(tempObj);
			lastUi=0;
		}
		saveScore(1);

        Ad.ShowInterstitial();
	}

	/// <summary>
	/// Adds drag to slow the helicopter, then every two seconds switches the score label between
	/// the level score and the whole seconds left, restarting itself each round.
	/// </summary>
	public IEnumerator showScore()
	{
		Players[0].GetComponent<Rigidbody>().drag = 5;
     
		yield return new WaitForSeconds(2);
		Text score = GameObject.Find("score_txt").GetComponent<Text> ();
		if(showTime){
			score.text ="Score: "+ levelscore;
		}
		if(!showTime)
		{
			score.text ="Time: "+ (int)timer.timeLeft;
		}
		showTime=!showTime;
		StartCoroutine(showScore());
	}
	/// <summary>
	/// Freezes flight and counts one parked area. When none remain, the level is won if the
	/// truncated checkpoint target is met (a target of 24.0 needs at least 24 rings) and failed
	/// otherwise.
	/// </summary>
	public IEnumerator  playAnimation()
	{
 			player_State.enginestart=false ;
			player_State.planecontrol = false ;
			ParkingAreaLeft--;

			PText.text= life + "  /  P : " + ParkingAreaLeft;
			if(ParkingAreaLeft==0)
			{
		        if ((int)checkPointTarget <= checkPointDone){
					LevelComplete ();
				}
			else{
					levelFailed ();
				}
			} 

		yield return new WaitForSeconds(2);
	}
	/// <summary>
	/// Ends a run still in play with panel 4 and a score without the time bonus.
	/// </summary>
	public void Timeup()
	{
        if (!GameStart) {
			return;
		}
		
		player_State.enginestart=false ;
		player_State.planecontrol = false ;
		GameStart = false;
		tempObj = new int[]{4};
		SetActiveItem(tempObj);
		lastUi=4;
		saveScore(2);

        Ad.ShowInterstitial();
	}

	/// <summary>
	/// Acts only during play: gravity returns, drag is removed and a small explosion force knocks
	/// the helicopter; the failure panel follows two seconds later.
	/// </summary>
	public void levelFailed()
	{
		if(!GameStart)
		{
			return;
		}
		Players[0].GetComponent<Rigidbody>().useGravity = true;
		Players [0].GetComponent<Rigidbody> ().drag = 0;
		
		Players[0].GetComponent<Rigidbody>().AddExplosionForce(10,transform.position,3,3);
		player_State.enginestart=false ;
		player_State.planecontrol = false ;
		GameStart = false;

		StartCoroutine (levelFailedPopup ());
        Ad.ShowInterstitial();
	
	}

	public IEnumerator levelFailedPopup()
	{
		yield return new WaitForSeconds(2);
		tempObj = new int[]{1};
		SetActiveItem(tempObj);
		lastUi=1;
		saveScore(2);
	}
	/// <summary>
	/// A win (1) adds five points per whole second left, and both modes add 10 per TotalCoin unit
	/// and 50 per checkpoint. A win with 30.7 s left, TotalCoin 200 and 12 checkpoints scores 150 +
	/// 2000 + 600 = 2750. Any other mode reuses the previous levelscore.
	/// </summary>
	public void saveScore(int gameState)
	{
		if (gameState == 1){
				levelscore = (int)timer.timeLeft * 5 + TotalCoin * 10 + checkPointDone * 50;
		} 
		else if(gameState == 2) {
				levelscore = TotalCoin * 10 + checkPointDone * 50;
			}
	
		int totalScore = PlayerPrefs.GetInt ("TotalScore") + levelscore;
		Text score = GameObject.Find("score_txt").GetComponent<Text> ();
		score.text= "Score : "+ levelscore;
		score.resizeTextMaxSize=15;
		PlayerPrefs.SetInt ("TotalScore",totalScore);
		StartCoroutine(showScore ());

	}
	/// <summary>
	/// Opens a store page chosen by RandomAd.AdNumber; values outside 0 to 9 open nothing.
	/// </summary>
	public void AD1()
	{
        if (RandomAd.AdNumber == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");//helicopter 1
        }
		if (RandomAd.AdNumber == 1)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");//helicopter 1
		}
		else if (RandomAd.AdNumber == 2)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
		}
		else if (RandomAd.AdNumber == 3)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
		}
		else if (RandomAd.AdNumber == 4)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
		}
		else if (RandomAd.AdNumber == 5)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
		}
		else if (RandomAd.AdNumber == 6)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
		}
		else if (RandomAd.AdNumber == 7)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
		}
		else if (RandomAd.AdNumber == 8)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
		}
		else if (RandomAd.AdNumber == 9)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
		}
	}
	void Achievement()
	{
		int car1Level = PlayerPrefs.GetInt("Car1Level");
		if (car1Level >= 10){

		}
		if (car1Level >= 20){
            
		}

		int totalScore = PlayerPrefs.GetInt("TotalScore");
		if(totalScore >= 100000){
			
		}
		if(totalScore >= 200000){

		}
        if (totalScore >= 500000)
        {
            
        }
       
	}
}

/*
 * Runs a level's timeline and decides how the level ends. Start loads the level's EnemiesData,
 * resets the scores, starts the clock and queues timed actions through ActionEvent. Each
 * TriggerEvent starts a coroutine that waits until the clock reaches its time and then calls a
 * spawner start or stop, the danger warning, the boss or victory. FixedUpdate advances that clock
 * only while the state is Playing. Update shows the result popup once the game has ended and, on a
 * win, saves stars and unlocks the next level. At 90 seconds it settles levels 2, 3, 6 and 7 by
 * health or by kill targets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/*
 * game controller start with scedule 
 * loading mapdata to set event
 * */
public class TimeCounter : MonoBehaviour {
	public GameObject enemyLevelManger;
	private Boss boss=null;
	
	public StarData starData;
	
	public GameObject PopupResult;
	
	public GameObject spawnn;
	
	//enemy phao
	public GameObject phao;
	
	//shop
	public GameObject shop;

	public GameObject loCot;

	public GameObject danger;

	//tank
	public GameObject tank;

	
	/// <summary>
	/// Static, so it keeps its value after this object is gone; ActionGameOver sets it to 0 and a
	/// win sets it to 1, 2 or 3.
	/// </summary>
	public static int star=0;
	
	
	/// <summary>
	/// Makes the star calculation run once per win, even though Update keeps seeing the Victory
	/// state.
	/// </summary>
	private bool starSeted;
	
	private float startTime;
	private bool startCounter;
	
	private EnemiesData enemiesData;
	public MapData[] maps;


	public GoogleMobileAdsDemoScript _AdsCall;

	void Start () {
		// Loads an interstitial at level start so that one may be ready by victory or game over.
		_AdsCall.RequestInterstitial();
		if (SoundBackgroundManager.instance != null)
		{
			SoundBackgroundManager.SetAudioClip(1);
		}
		
		enemiesData = enemyLevelManger.GetComponent<EnemyLevelManager>().GetEnemyData();
		
		Debug.Log("level name: "+enemiesData.name);
		
		ScoreManager.init ();
		
		StartTimeCounter();
		
		ActionEvent ();
	}

	public int ScorePercent()
	{
		int total = (ScoreManager.numberBoat + ScoreManager.numberLc + ScoreManager.numberPlane + ScoreManager.numberTank);
		
		// Kills as a percent of Enemy.count, plus 30, in integer arithmetic: 7 kills of 10 give
		// 700/10 + 30 = 100.
		return ((total*100)/Enemy.count)+30;
	}

	MapData GetMapData(string mapName)
	{
		for(int i=0;i<maps.Length;i++)
		{

			if(maps[i].mapName.Equals(mapName))
			{
				return maps[i];
			}
		}

		return null;
	}
	
	void ActionEvent()
	{
		if(startCounter)
		{
			Debug.Log(LevelManager.map.mapName + " "+maps[0].mapName);
			

			// Queued at time 0, so the EnemySpawn schedule starts on the first frame the clock is
			// checked.
			TriggerEvent (0, ActionStartScheduleSpawn);            

			
			
			// These four maps get boats from 12 to 80 s. Every other map runs the loCot spawner
			// from 20 to 60 s and the phao spawner from 40 to 60 s, and stops EnemySpawn at 75 s.
			if( (LevelManager.map.mapName.Equals ("Seal Island")) ||
			   (LevelManager.map.mapName.Equals ("Bird Small Island")) ||
			   (LevelManager.map.mapName.Equals ("Polar Bears Island")) ||
			   (LevelManager.map.mapName.Equals ("Caribbean Bay")))
			{
				
				TriggerEvent (12, ActionSpawnBoat);
				
				TriggerEvent (80, ActionStopSpawnBoat);
			}
			else
			{
				TriggerEvent(20, ActionStartSpawnLoCot);
				
				TriggerEvent(60, ActionStopSpawnLoCot);	

				TriggerEvent(40, ActionStartSpawnPhao);
				
				TriggerEvent(60, ActionStopSpawnPhao);			

				TriggerEvent (75, ActionStopSpawnEnemy);
			}
			// Two maps also run the tank spawner from 3 to 60 s, on top of the spawners above.
			if( (LevelManager.map.mapName.Equals ("Tha Desert"))||(LevelManager.map.mapName.Equals ("Shark Peninsula")) )
			{

				TriggerEvent(3, ActionStartSpawnTank);
				
				TriggerEvent(60, ActionStopSpawnTank);
				
			}

			// With a boss, a danger warning appears at 80 s and the boss at 90 s for every listed
			// map; other map names get no boss. Without a boss, levels 1, 4, 5 and 8 are won at 90
			// s.
			if (enemiesData.boss.hasBoss) { 
				
				TriggerEvent (80, ActionDanger);
				switch(LevelManager.map.mapName){
				case "Bird Small Island":
				case "Caribbean Bay":
				case "Polar Bears Island":
				case "Seal Island":
					TriggerEvent(90,SetActiveBoss);
					break;
					
				case "Duck Island":
				case "Ice Death":
					TriggerEvent(90,SetActiveBoss);
					break;
				case "Pira Forest":
				case "Death Lake":
					TriggerEvent(90,SetActiveBoss);
					break;
				case "Tha Desert":
				case "Shark Peninsula":
					TriggerEvent(90,SetActiveBoss);
					break;
				}
				
			}
			else 
				if(LevelManager.currentLevel == 4||LevelManager.currentLevel == 1 || LevelManager.currentLevel == 5 || LevelManager.currentLevel == 8)
			{
				//4,1,5,8
				//victory
				TriggerEvent (90, ActionVictory);
			}
		}
		
		
		
	}

	public void ActionDanger()
	{
		Instantiate (danger, transform.position, transform.rotation);
	}
	
	public void ActionVictory()
	{
		// Shows the preloaded interstitial if it is ready; otherwise it requests another, so a
		// later call may find one.
		if(_AdsCall.interstitial.IsLoaded())
		{
			_AdsCall.interstitial.Show();
		}
		else
		{
			_AdsCall.RequestInterstitial();
		}
		
		
		Debug.Log ("Victory");
		
		// Leaving Playing stops the clock in FixedUpdate and makes Update show the popup and award
		// stars.
		GameState.instance.gameState = State.Victory;
	}
	public void ActionGameOver()
	{
		if(_AdsCall.interstitial.IsLoaded())
		{
			_AdsCall.interstitial.Show();
		}
		else
		{
			_AdsCall.RequestInterstitial();
		}
		
		
		Debug.Log ("GameOver");
		GameState.instance.gameState = State.GameOver;
		
		star=0;
		
		// Halts the boat, idle-enemy and EnemySpawn spawners.
		ActionStopSpawnBoat ();
		
		ActionStartSpawnLoCot ();
		ActionStopSpawnLoCot ();
		
		ActionStartSpawnPhao ();
		ActionStopSpawnPhao ();
		
		ActionStopSpawnEnemy ();
		
		ActionStopSpawnTank ();
	}

	public void StartTimeCounter()
	{
		// Resets the clock to 0; every queued event time is measured from this point.
		startTime = 0;
		startCounter = true;
	}

	public void StopTimeCounter()
	{

		startCounter = false;
	}

	
	void Update()
	{
		
		// Runs on every frame after the game ends, so the popup stays active.
		if ((GameState.instance.gameState == State.GameOver) || (GameState.instance.gameState == State.Victory))
		{	
			SetActivePopup();
			
			if((GameState.instance.gameState == State.Victory)&&(!starSeted))
			{
				int index = enemyLevelManger.GetComponent<EnemyLevelManager>().CalculateIndexLevel();
				int total = ScorePercent();
				// The thresholds rise: with star thresholds 60, 90 and 120, a total of 75 gives 2
				// stars. A saved star count is only raised and never lowered.
				if (total < starData.star [0]) {
					if(LevelPassManager.GetStar(index)<1){
						LevelPassManager.SetStar (index, 1);
					}
					
					star = 1;
				} else if (total < starData.star [1]) {
					if(LevelPassManager.GetStar(index)<2){
						LevelPassManager.SetStar (index, 2);
					}
					star = 2;
				} else if(total<starData.star[2]){
					if(LevelPassManager.GetStar(index)<3){
						LevelPassManager.SetStar (index, 3);
					}
					star = 3;
				}else{
					if(LevelPassManager.GetStar(index)<3){
						LevelPassManager.SetStar (index, 3);
					}
					star = 3;
				}
				
				// Clearing the highest unlocked level unlocks the next one: at index 2 with
				// levelCanPlay 3, it becomes 4.
				if(LevelPassManager.levelCanPlay == (index+1))
				{
					LevelPassManager.SetLevelCanPlay(index+2);
				}
				
				starSeted = true;
				
				
			}
		}
		
		// At 90 s, while still playing, this check ends the level once. Levels 3 and 7 are won
		// with at least half health: 100 of 200 wins.
		if ((startTime >=  (90.0f)) && (GameState.instance.gameState == State.Playing)) {
			if(
				(LevelManager.currentLevel == 3)||
				(LevelManager.currentLevel == 7)){
				//kill boss
				if((PlayerController.instance.healthy / PlayerController.instance.maxhealthy) >= 0.5)
				{
					ActionVictory();
				}else{
					ActionGameOver();
				}
			}else{
				// Levels 2 and 6 are won only if every kill count reaches the target of the map's
				// first or second campaign respectively.
				if(
					(LevelManager.currentLevel == 2)||
					(LevelManager.currentLevel == 6)){
					//kill enemies group
					
					MapData map=GetMapData(LevelManager.map.mapName);
					
					if(LevelManager.currentLevel == 2){
						if(
							(ScoreManager.numberBoat >= map.campaigns[0].ships) &&
							(ScoreManager.numberTank >= map.campaigns[0].tanks) &&
							(ScoreManager.numberLc >= map.campaigns[0].bunkers) &&
							(ScoreManager.numberPlane >= map.campaigns[0].planes)
							)
						{
							ActionVictory();
						}else{
							ActionGameOver();
						}
					}else
						if(LevelManager.currentLevel == 6){
						if(
							(ScoreManager.numberBoat >= map.campaigns[1].ships) &&
							(ScoreManager.numberTank >= map.campaigns[1].tanks) &&
							(ScoreManager.numberLc >= map.campaigns[1].bunkers) &&
							(ScoreManager.numberPlane >= map.campaigns[1].planes)
							)
						{
							ActionVictory();
						}else{
							ActionGameOver();
						}
					}
				}
			}
		}
	}
	
	void FixedUpdate()
	{
		if (GameState.instance.gameState == State.Playing)
		{
			
			// In FixedUpdate, Time.deltaTime returns the fixed step, so startTime counts seconds
			// of play spent in the Playing state.
			startTime += Time.deltaTime;
			
			if (boss!=null) 
			{
				boss.bossUpdate ();
				// Boss death wins the level directly, without ActionVictory and its ad.
				if(boss.state == BossHealthy.STATE_DIE)
				{
					GameState.instance.gameState = State.Victory;
				}
			}
			
			// ActionGameOver leaves the Playing state, so this check fires once per defeat.
			if((PlayerController.isDead)||(PresidentController.isDead))
			{
				ActionGameOver ();
			}
		}
	}

	public void TriggerEvent(float time, System.Action action)
	{
		
		StartCoroutine(StartEvent(time, action));
	}

	IEnumerator StartEvent(float startEvtTime, System.Action action)
	{
		// Polls at the end of every frame. Example: TriggerEvent(80, …) fires on the first frame
		// with startTime at or above 80, and it waits for as long as the clock is stopped.
		while (startEvtTime > startTime)
		{
			yield return new WaitForEndOfFrame();
		}
		// The coroutine belongs to this component, so disabling or destroying the component drops
		// any pending events.
		action();
	}
	
	public void ActionStartSpawnEnemy()
	{
	}
	
	public void ActionStartScheduleSpawn()
	{
		spawnn.GetComponent<EnemySpawn>().ScheduleSpawn();
	}
	
	public void ActionCreateEnemyGroup()
	{
		int amount = Random.Range(3,5);
		spawnn.GetComponent<EnemySpawn>().CreateEnemyGroup(EnemySpawn.enemy, PathController.path, amount);
	}
	
	void RepeatCreateEnemyGroup()
	{
		InvokeRepeating("ActionCreateEnemyGroup", 0.0f, 4.0f);
	}

	public void ActionStopSpawnEnemy()
	{
		spawnn.GetComponent<EnemySpawn>().StopSpawnEnermy();
	}
	
	public void ActionSpawnItemEnemy()
	{
		spawnn.GetComponent<EnemySpawn>().StartSpawnEnemyitem ();
	}
	
	public void ActionStopSpawnItemEnemy()
	{
		
	}
	
	public void ActionSpawnBoat()
	{
		spawnn.GetComponent<EnemyBoatController>().StartSpawnEnemyBoat ();
	}
	
	public void ActionStopSpawnBoat()
	{
		spawnn.GetComponent<EnemyBoatController>().StopSpawnEnemyBoat ();
	}
	
	public void ActionStartSpawnidleEnemy()
	{
		spawnn.GetComponent<EnemyIdleController>().StartSpawnidleEnemy ();
	}
	
	public void ActionStopSpawnidleEnemy()
	{
		spawnn.GetComponent<EnemyIdleController>().StopSpawnidleEnemy ();
	}

	/// <summary>
	/// Tank, loCot and phao each hold their own EnemyIdleController, separate from the one on
	/// spawnn.
	/// </summary>
	public void ActionStopSpawnTank()
	{
		tank.GetComponent<EnemyIdleController>().StopSpawnidleEnemy ();
	}
	
	public void ActionStartSpawnTank()
	{
		Debug.Log ("satr Tank");
		tank.GetComponent<EnemyIdleController> ().StartSpawnidleEnemy ();
	}
	
	public void ActionStartSpawnLoCot()
	{
		loCot.GetComponent<EnemyIdleController>().StartSpawnidleEnemy ();
	}
	
	public void ActionStopSpawnLoCot()
	{
		loCot.GetComponent<EnemyIdleController>().StopSpawnidleEnemy ();
	}
	public void ActionStartSpawnPhao()
	{
		phao.GetComponent<EnemyIdleController>().StartSpawnidleEnemy ();
	}
	
	public void ActionStopSpawnPhao()
	{
		phao.GetComponent<EnemyIdleController>().StopSpawnidleEnemy ();
	}

	private void SetActiveBoss()
	{
		//sound
		if (SoundBackgroundManager.instance != null)
		{
			SoundBackgroundManager.SetAudioClip(2);
		}
		// The boss kept here is updated by FixedUpdate on each step until its state reaches
		// STATE_DIE.
		boss = BossFactory.init().getBoss (enemiesData.boss.bossName);
		boss.create (enemiesData.boss.hp,enemiesData.boss.speed, enemiesData.boss.prefabName, enemiesData.boss.positionMoveTo,enemiesData.boss.positionInit);
	}
	
	private void BossUpdate()
	{
		boss.bossUpdate ();
	}
	
	private void SetActivePopup()
	{
		
		// Shows the result popup and hides the shop.
		PopupResult.SetActive (true);
		
		shop.SetActive (false);
	}
	
}

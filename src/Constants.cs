/*
 * Holds the game's shared state as static fields. Flags, names and volumes are stored through
 * PlayerPrefs; coins, revives, wheels, played games, distance, powerup counts and multipliers go
 * through SecurePlayerPrefs. Awake loads and applies the two volumes, and OnEnable then resets the
 * per-run counters, reloads saved totals and, while first_time is unset, seeds starting values.
 * The coin, revive, wheel and powerup counters change the static field and then call the matching
 * Set method to store it; the powerup Increase methods reload the stored value first. OnDisable
 * flushes PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Globalization;

public class Constants : MonoBehaviour {

	public int isOpenedFirstTime;

	/// <summary>
	/// These IDs are also typed into the inspector as UsePowerup.powerupID and SetValues.powerupIDs,
	/// so renumbering one means changing those too.
	/// </summary>
	public const int SPEED = 1;	
	public const int MAGNET = 2;	
	public const int DOUBLE_COINS = 3;	
	public const int INDESTRUCTIBLE = 4;	
	public const int HEALTH = 5;	
	public const int REVIVE = 6;	
	public const int PRECISION = 7;	
	public const int ARMOR = 8;	

	/// <summary>
	/// Coin pickups raise currentScore by 3, while score is raised by IncreaseScore. OnEnable
	/// clears score but not currentScore.
	/// </summary>
	public static int currentScore = 0;			
	public static int score;				
	public static int numberOfCoins = 0;	
	public static int numberOfRevives = 0;
	public static int numberOfWheels = 0;
	public static int currentNumberOfCoins = 0; //number of collected coins
	public static int numberOfPlayedGames = 1;
	
	public static int pointsBlueMailbox = 0;
	public static int pointsRedMailbox = 0;
	public static int pointsMissedMailbox = 0;
	public static int numberOfThrownNewspaper = 0;
	public static int numberOfPassedMailboxes = 0;
	public static int numberOfMissedGoodMailboxes = 0;
	public static int numberOfInsertedIntoBadMailboxes = 0;

	public static int valueOfOneCoin = 1;
	public static int coinMultiplier = 1;
	public static string[] randomNames = new string[]{"Tom Ashby", "Nick Vale", "Owen Marsh", "Leo Grant", "Dan Hollis"};
	
	public List<AudioSource> music;
	public static float musicVolume;
	public static float soundsVolume;
	/// <summary>
	/// Every OnEnable overwrites this initializer with 15.
	/// </summary>
	public static int numberOfNewspaper = 50;
	public static int distance = 0;
	public static int currentGameDistance = 0;
	
	public static int healthDamageCar = 5;
	public static int healthDamageRest = 2;
	public static float healthDamageMultiplier = 1f;
	public static float currentArmorDamageMultiplier = 0f;
	public static float currentShirtDamageMultiplier = 0f;
	public static float currentPantsDamageMultiplier = 0f;

	public static string gameOverNewspaperStatistics = string.Empty;
	/// <summary>
	/// This is built once, when the class is first initialized: the day, a period, the English
	/// month name and the year. It does not change during a session.
	/// </summary>
	public static string gameoOverDateTime = string.Empty + System.DateTime.Now.Day.ToString() + ". " + (System.DateTime.Now.ToString("MMMM", CultureInfo.InvariantCulture) + " " + System.DateTime.Now.Year.ToString());
	public static bool isShowingPersonOrBoss = false;
	
	public static int numPowerupSpeed = 0;
	public static int numPowerupMagnet = 0;
	public static int numPowerupDoubleCoins = 0;
	public static int numPowerupIndestructible = 0;
	public static int numPowerupPrecision = 0;
	public static int numPowerupArmor = 0;
	
	public static bool startCountingThrownNewspapers = false;
	public static bool isSomeDogChasing = false;
	
	void Awake()
	{
		// A missing key gives 0.5. The MusicHandler source is added to music before
		// SetSoundsVolume runs, so that method skips it.
		musicVolume = PlayerPrefs.GetFloat("musicVolume", 0.5f);
		soundsVolume = PlayerPrefs.GetFloat("soundVolume", 0.5f);
		
		MusicHandler m = (MusicHandler)MonoBehaviour.FindObjectOfType(typeof(MusicHandler));				
		music.Add(m.GetComponentInChildren<AudioSource>());				
		
		// SetMainThemeVolume saves the static musicVolume, which equals the argument here.
		SetMainThemeVolume(musicVolume);
		SetSoundsVolume(soundsVolume);	
	}
	// Use this for initialization
	void OnEnable () {
		// OnEnable runs on every enable, including each scene load. Per-run counters return to 0
		// and newspapers to 15, while saved totals are reloaded.
		isShowingPersonOrBoss = false;
		numberOfNewspaper = 15;
		pointsRedMailbox = 0;
		pointsBlueMailbox = 0;
		currentGameDistance = 0;
		distance = 0;
		score = 0;
		currentNumberOfCoins = 0;
		pointsMissedMailbox = 0;
		numberOfThrownNewspaper = 0;
		numberOfMissedGoodMailboxes = 0;
		numberOfPassedMailboxes = 0;
		
		numberOfCoins = GetNumberOfCoins();
		numberOfPlayedGames = GetNumberOfPlayedGames();
		numberOfInsertedIntoBadMailboxes = 0;
		
		numPowerupSpeed = GetNumberPowerupSpeed();
		numPowerupMagnet = GetNumberPowerupMagnet();
		numPowerupDoubleCoins = GetNumberPowerupDoubleCoins();
		numPowerupIndestructible = GetNumberPowerupIndestructible();
		numPowerupPrecision = GetNumberPowerupPrecision();
		numPowerupArmor = GetNumberPowerupArmor();
		
		numberOfRevives = GetNumberOfRevives();
		numberOfWheels = GetNumberOfWheels();
		
		// On first launch, SetDamageMultipliers below overwrites these loaded values.
		healthDamageMultiplier = SecurePlayerPrefs.GetFloat("healthDamageMultiplier");
		currentArmorDamageMultiplier = SecurePlayerPrefs.GetFloat("currentArmorDamageMultiplier");
		currentShirtDamageMultiplier = SecurePlayerPrefs.GetFloat("currentShirtDamageMultiplier");
		currentPantsDamageMultiplier = SecurePlayerPrefs.GetFloat("currentPantsDamageMultiplier");
		
		isSomeDogChasing = false;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so this branch runs on every enable
		// until SetFirstTimeOpened stores 1; OnEnable never sets it. Each pass resets coins,
		// wheels and played games to 0 and revives to 3.
		int value = IsFirstTimeOpened();
		if(value == 0)
		{
			numberOfRevives = 3;
			numberOfCoins = 0;
			numberOfWheels = 0;
			numberOfPlayedGames = 0;
			
			SetNumberOfPlayedGames();
			SetNumberOfRevives();
			// The powerups_setted flag makes the free powerups a one-time grant, even if this
			// branch repeats.
			SetNumberOfPowerups();
			SetUniqueID();			
			SetDamageMultipliers();	
			SetPowerupLengthMultiplier();	
			SetCameraIndex(0);		
		}
		SetNumberOfRevives();	
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	public static void SetFirstTimeOpened()
	{
		PlayerPrefs.SetInt("first_time", 1);
	}
	
	public static int IsFirstTimeOpened()
	{
		return PlayerPrefs.GetInt("first_time");
	}
	
	/// <summary>
	/// Like the other flag getters, this returns 0 until its Set method has stored 1.
	/// </summary>
	public static int IsTwitterFollowed()
	{
		return PlayerPrefs.GetInt("twitter");
	}
	
	public static void SetTwitterFollowed()
	{
		PlayerPrefs.SetInt("twitter", 1);
	}
	
	public static int IsShowedLoginPopup()
	{
		return PlayerPrefs.GetInt("show_login_popup");
	}
	
	public static void SetShowedLoginPopup()
	{
		PlayerPrefs.SetInt("show_login_popup", 1);
	}
	
	public static string GetPlayerName()
	{
		// A null or empty stored name yields a random entry of randomNames that is not stored, so
		// repeated calls can return different names.
		string name = PlayerPrefs.GetString("player_name");
		if(name == null || name == string.Empty)
			return GetRandomPlayerName();
			
			
		return PlayerPrefs.GetString("player_name");
	}
	
	public static string GetRandomPlayerName()
	{
		return randomNames[UnityEngine.Random.Range(0, randomNames.Length)];
	}
	
	public static void SetPlayerName(string name)
	{
		PlayerPrefs.SetString("player_name", name);
	}
	
	public static void SetIsLogingToGooglePlay()
	{
		PlayerPrefs.SetInt("login_googlplay", 1);
	}
	
	public static int GetIsLogingToGooglePlay()
	{
		return PlayerPrefs.GetInt("login_googlplay");
	}
	public static int IsFacebookAutologin()
	{
		return PlayerPrefs.GetInt("fb_autologin");
	}
	
	public static void SetFacebookAutologin()
	{
		PlayerPrefs.SetInt("fb_autologin", 1);
	}
	
	public static int IsFacebookPageLiked()
	{
		return PlayerPrefs.GetInt("fb_page_liked");
	}
	
	public static void SetFacebookPageLiked()
	{
		PlayerPrefs.SetInt("fb_page_liked", 1);
	}
	
	public static void SetFacebookID(string id)
	{
		PlayerPrefs.SetString("facebook_id", id);
	}
	
	public static string GetFacebookID()
	{
		return PlayerPrefs.GetString("facebook_id");
	}
	
	public static void IncreaseScore(int number)
	{
		score += number;
	}
	
	public static void SetNumberOfCoins()
	{
		SecurePlayerPrefs.SetInt("number_of_coins", numberOfCoins);
	}
	
	public static int GetNumberOfCoins()
	{
		return SecurePlayerPrefs.GetInt("number_of_coins");
	}
	
	public static void DecreaseNumberOfCoins(int n)
	{
		// No lower bound is applied, so the total can go below 0.
		numberOfCoins -= n;
		SetNumberOfCoins();
	}
	
	public static void IncreaseNumberOfCoins(int n)
	{
		numberOfCoins += n;
		SetNumberOfCoins();
	}
	 
	 public static int GetNumberOfRevives()
	 {
	 	return SecurePlayerPrefs.GetInt("number_of_revives");
	 }
	 
	 public static void SetNumberOfRevives()
	 {
	 	SecurePlayerPrefs.SetInt("number_of_revives", numberOfRevives);
	 }
	 
	 public static void DecreaseNumberOfRevives(int num)
	 {
	 	numberOfRevives -= num;
	 	SetNumberOfRevives();
	 }
	 
	 public static void IncreaseNumberOfRevives(int num)
	 {
	 	numberOfRevives += num;
	 	SetNumberOfRevives();
	 }
	 
	 public static void SetNumberOfPlayedGames()
	 {
	 	SecurePlayerPrefs.SetInt("number_of_played", numberOfPlayedGames);
	 }
	 
	 public static int GetNumberOfPlayedGames()
	 {
	 	return SecurePlayerPrefs.GetInt("number_of_played");
	 }
	 
	 public static void IncreaseNumberOfPlayedGames()
	 {
	 	// This reloads the stored count before adding, so a stale static value is discarded; a
	 	// stored 4 becomes 5 in memory and in storage.
	 	numberOfPlayedGames = GetNumberOfPlayedGames();
	 	numberOfPlayedGames++;
	 	SetNumberOfPlayedGames();
	 }
	 
	 public static void SetNumberOfWheels()
	 {
	 	SecurePlayerPrefs.SetInt("numberOfWheels", numberOfWheels);
	 }
	 
	 public static int GetNumberOfWheels()
	 {
	 	return SecurePlayerPrefs.GetInt("numberOfWheels");
	 }
	 
	 public static void IncreaseNumberOfWheels(int n)
	 {
	 	numberOfWheels += n;
	 	SetNumberOfWheels();
	 }
	 
	 public static void DecreaseNumberOfWheels(int n)
	 {
	 	numberOfWheels -= n;
	 	SetNumberOfWheels();
	 }
	
	public static string GetLastTime()
	{
		return PlayerPrefs.GetString("last_time");
	}
	
	public static void SetTime()
	{
		// Stores local time as the decimal string of DateTime.ToBinary. GetLastTime returns that
		// raw string, or an empty one if it was never set; long.Parse and DateTime.FromBinary turn
		// it back into a DateTime.
		PlayerPrefs.SetString("last_time", DateTime.Now.ToBinary().ToString());
	}
	
	public static int IsWatchVideoClicked()
	{
		return PlayerPrefs.GetInt("watch_video");
	}
	
	public static void SetWatchVideoClicked()
	{
		PlayerPrefs.SetInt("watch_video", 1);
	}
	
	public static void ResetWatchVideoClicked()
	{
		PlayerPrefs.SetInt("watch_video", 0);
	}
	
	public static int IsYoutubeSubscribe()
	{
		return PlayerPrefs.GetInt("youtube");
	}
	
	public static void SetYoutubeSubscribe()

	{
		PlayerPrefs.SetInt("youtube", 1);
	}
	
	
	public static void SetDistance()
	{
		SecurePlayerPrefs.SetInt("distance", distance);
	}
	
	public static int GetDistance()
	{
		return SecurePlayerPrefs.GetInt("distance");
	}
	
	public static void IncreaseDistance()
	{
		// Both counters grow, but SetDistance is not called here. OnEnable zeroes both, so the
		// thresholds below count from the start of each run.
		distance++;
		currentGameDistance++;
		
		// Every 50 units, progress is reported for achievement IDs 10 to 16 in seven calls:
		// reaching 150 reports, and 151 does not.
		if(distance % 50 == 0)
		{
			for(int i = 10; i <= 16; i++)
				AchievementUnlock.achievementUnlock.SetProgress(i);
		}
		
		// At 100, 300, 500 and 1000 both flags are raised at once. This class only ever sets them
		// to true.
		if(distance == 50 || distance == 100 || distance == 300 || distance == 500 || distance == 650 || distance == 800 || distance == 1000)
		{
			canChangeSpeed = true;
		}
		
		if(distance == 100 || distance == 200 || distance == 300 || distance == 500 || distance == 1000 || distance == 1500)
		{
			canIncreaseObstacles = true;
		}
	}
	
	public static void SetNumberPowerupSpeed()
	{
		SecurePlayerPrefs.SetInt("numPowerupSpeed", numPowerupSpeed);
	}
	
	public static int GetNumberPowerupSpeed()
	{
		return SecurePlayerPrefs.GetInt("numPowerupSpeed");
	}
	
	public static void IncreaseNumberPowerupSpeed(int n)
	{
		// The stored count is reloaded, n is added and the result stored, so a negative n spends:
		// a stored 2 with n = -1 leaves 1.
		numPowerupSpeed = GetNumberPowerupSpeed();
		numPowerupSpeed += n;
		SetNumberPowerupSpeed();
		
	}
	
	public static void SetNumberPowerupMagnet()
	{
		SecurePlayerPrefs.SetInt("numPowerupMagnet", numPowerupMagnet);
	}
	
	public static int GetNumberPowerupMagnet()
	{
		return SecurePlayerPrefs.GetInt("numPowerupMagnet");
	}
	
	public static void IncreaseNumberPowerupMagnet(int n)
	{
		numPowerupMagnet = GetNumberPowerupMagnet();
		numPowerupMagnet += n;
		SetNumberPowerupMagnet();
	}
	
	public static void SetNumberPowerupDoubleCoins()
	{
		SecurePlayerPrefs.SetInt("numPowerupDoubleCoins", numPowerupDoubleCoins);
	}
	
	public static int GetNumberPowerupDoubleCoins()
	{
		return SecurePlayerPrefs.GetInt("numPowerupDoubleCoins");
	}
	
	public static void IncreaseNumberPowerupDoubleCoins(int n)
	{
		numPowerupDoubleCoins = GetNumberPowerupDoubleCoins();
		numPowerupDoubleCoins += n;
		SetNumberPowerupDoubleCoins();
	}
	
	public static void SetNumberPowerupIndestructible()
	{
		SecurePlayerPrefs.SetInt("numPowerupIndestructible", numPowerupIndestructible);
	}
	
	public static int GetNumberPowerupIndestructible()
	{
		return SecurePlayerPrefs.GetInt("numPowerupIndestructible");
	}
	
	public static void IncreaseNumberPowerupIndestructible(int n)
	{
		numPowerupIndestructible = GetNumberPowerupIndestructible();
		numPowerupIndestructible += n;
		SetNumberPowerupIndestructible();
	}
	
	public static void SetNumberPowerupPrecision()
	{
		SecurePlayerPrefs.SetInt("numPowerupPrecision", numPowerupPrecision);
	}
	
	public static int GetNumberPowerupPrecision()
	{
		return SecurePlayerPrefs.GetInt("numPowerupPrecision");
	}
	
	public static void IncreaseNumberPowerupPrecision(int n)
	{
		numPowerupPrecision = GetNumberPowerupPrecision();
		numPowerupPrecision += n;
		SetNumberPowerupPrecision();
	}
	
	public static void SetNumberPowerupArmor()
	{
		SecurePlayerPrefs.SetInt("numPowerupArmor", numPowerupArmor);
	}
	
	public static int GetNumberPowerupArmor()
	{
		return SecurePlayerPrefs.GetInt("numPowerupArmor");
	}
	
	public static void IncreaseNumberPowerupArmor(int n)
	{
		numPowerupArmor = GetNumberPowerupArmor();
		numPowerupArmor += n;
		SetNumberPowerupArmor();
	}
	
	public static int GetPowerupNumber(int powerupID)
	{
		// HEALTH, REVIVE and any unknown ID return the revive count.
		switch(powerupID)
		{
			case SPEED:
				return GetNumberPowerupSpeed();
			case MAGNET:
				return GetNumberPowerupMagnet();
			case DOUBLE_COINS:
				return GetNumberPowerupDoubleCoins();
			case INDESTRUCTIBLE:
				return GetNumberPowerupIndestructible();
			case PRECISION:
				return GetNumberPowerupPrecision();
			case ARMOR:
				return GetNumberPowerupArmor();
			default:
				return GetNumberOfRevives();
		}
	}
	
	public static void ChangePowerupNumber(int powerupID, int num)
	{
		// REVIVE adds to the in-memory revive count without reloading it. HEALTH and unknown IDs
		// change nothing.
		switch(powerupID)
		{
			case SPEED:
				IncreaseNumberPowerupSpeed(num);
			break;
			case MAGNET:
				IncreaseNumberPowerupMagnet(num);
			break;
			case DOUBLE_COINS:
				IncreaseNumberPowerupDoubleCoins(num);
			break;
			case INDESTRUCTIBLE:
				IncreaseNumberPowerupIndestructible(num);
			break;
			case REVIVE:
				IncreaseNumberOfRevives(num);
			break;
			case PRECISION:
				IncreaseNumberPowerupPrecision(num);
			break;
			case ARMOR:
				IncreaseNumberPowerupArmor(num);
			break;
		}
}
	
	
	public static bool canChangeSpeed = false;
	
	public static bool canIncreaseObstacles = false;
	
	/// <summary>
	/// These start at 1 but are set to 0 and stored on first launch. This class never loads them
	/// back.
	/// </summary>
	public static float lengthOfPowerupMultiplier1 = 1f;
	public static float lengthOfPowerupMultiplier2 = 1f;
	
	public static bool hitGoodMailboxTutorial = false;
	public static bool checkEveryFrameMailboxes = false;
	
	
	public void SetMusicVolume(float volume)
	{
		// Only the upper bound is clamped: 1.4 becomes 1, and lower values pass through unchanged.
		// The result goes to every source in music and is saved.
		musicVolume = volume;
		if(musicVolume > 1f)
		{
			musicVolume = 1f;		
		}		
	
		foreach(AudioSource s in music)
		{
			s.volume = musicVolume;
		}
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
		
	}
	
	public void SetMainThemeVolume(float volume)
	{
		// The saved value is the static musicVolume, not the argument.
		MusicHandler.Instance.SetAudioVolume(volume);
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
	}
	
	
	public void SetSoundsVolume(float volume)
	{			
		soundsVolume = volume;
		if(soundsVolume > 1f)
		{
			soundsVolume = 1f;		
		}		
		// FindObjectsOfTypeAll also returns inactive objects and loaded assets, so every
		// AudioSource not in music gets the volume.
		foreach(AudioSource clip in Resources.FindObjectsOfTypeAll(typeof(AudioSource)))
		{
			if(!music.Contains(clip))
			{
				clip.volume = soundsVolume;
			}
		}		
		PlayerPrefs.SetFloat("soundVolume", soundsVolume);
	}
	
	public float GetSoundVolume()
	{
		// A missing key gives 0 here, unlike Awake's 0.5.
		return PlayerPrefs.GetFloat("soundVolume");
	}
	
	public float GetMusicVolume()
	{
		return PlayerPrefs.GetFloat("musicVolume");
	}
	
	void OnDisable()
	{
		PlayerPrefs.Save();
	}
	
	public static int GetCameraIndex()
	{
		return PlayerPrefs.GetInt("camera_index");
	}
	
	public static void SetCameraIndex(int ind)
	{
		PlayerPrefs.SetInt("camera_index", ind);
	}
	
	public void ResetData()
	{
		// Reloads the current scene. Static fields keep their values, and only what OnEnable
		// resets starts over.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	
	public static string getGameOverStatisticsString()
	{
		// Caches and returns a rich-text sentence. The wrong-mailbox count comes from
		// numberOfInsertedIntoBadMailboxes, not pointsRedMailbox. With 120 meters, 4 right, 2
		// wrong and 1 missed, the numbers read 120, 4, 2, 1 in that order.
		int m = Constants.currentGameDistance;
		int blueMailboxes = Constants.pointsBlueMailbox;
		int redMailboxes = Constants.numberOfInsertedIntoBadMailboxes;
		
		gameOverNewspaperStatistics = "YOU WERE RIDING FOR <color=#0078bd>" + m + " METERS</color>  AND YOU'VE PUT NEWSPAPERS <color=#0078bd>" + blueMailboxes + " TIMES</color>"		
			+ " INTO THE RIGHT MAILBOX, HOWEVER YOU'VE PUT THEM <color=#9f0601>" + redMailboxes
			+ " TIMES</color> INTO THE WRONG ONES AND PASSED BY <color=#9f0601>" + numberOfMissedGoodMailboxes		
			+ "</color> GOOD MAILBOXES! ";
		
		
		return gameOverNewspaperStatistics;
	}
	
	//set num of powerups in the beginning of the game
	public static void SetNumberOfPowerups()
	{
		// Grants one of each of the six powerups, once until the flag is cleared.
		int val = PlayerPrefs.GetInt("powerups_setted");
		if(val == 0)
		{
			IncreaseNumberPowerupSpeed(1);
			IncreaseNumberPowerupMagnet(1);
			IncreaseNumberPowerupDoubleCoins(1);
			IncreaseNumberPowerupIndestructible(1);
			IncreaseNumberPowerupPrecision(1);
			IncreaseNumberPowerupArmor(1);
			PlayerPrefs.SetInt("powerups_setted", 1);
		}
	}
	
	public static void SetUniqueID()
	{
		string val = PlayerPrefs.GetString("unique_id");
		// Guid.ToString gives 32 hex digits with hyphens at positions 8, 13, 18 and 23. Each
		// hyphen becomes '0' and the first 20 characters are kept, so the ID holds 17 hex digits
		// and 3 zeros.
		if(val == string.Empty || val == null)
		{
			Guid newGuid = Guid.NewGuid ();
      	  	string guidString = newGuid.ToString().Replace('-','0');
        	string str=string.Empty;
        	for(int i=0; i<20; i++)
      	  	{
              		str += guidString[i];
      	  	}
			PlayerPrefs.SetString("unique_id", str);
		}
	}
	
	public static string GetUniqueID()
	{
		return PlayerPrefs.GetString("unique_id");
	}
	
	/// <summary>
	/// Seeds health at 1 and armor, shirt and pants at 0, and stores them under the keys OnEnable
	/// reads.
	/// </summary>
	public void SetDamageMultipliers()
	{		
		healthDamageMultiplier = 1f;
		currentArmorDamageMultiplier = 0f;
		currentShirtDamageMultiplier = 0f;
		currentPantsDamageMultiplier = 0f;
		
		SecurePlayerPrefs.SetFloat("healthDamageMultiplier", healthDamageMultiplier);
		SecurePlayerPrefs.SetFloat("currentArmorDamageMultiplier", currentArmorDamageMultiplier);
		SecurePlayerPrefs.SetFloat("currentShirtDamageMultiplier", currentShirtDamageMultiplier);
		SecurePlayerPrefs.SetFloat("currentPantsDamageMultiplier", currentPantsDamageMultiplier);
		
	}
	
	public void SetPowerupLengthMultiplier()
	{
		lengthOfPowerupMultiplier1 = 0f;
		lengthOfPowerupMultiplier2 = 0f;				
	
		SecurePlayerPrefs.SetFloat("lengthOfPowerupMultiplier1", lengthOfPowerupMultiplier1);	
		SecurePlayerPrefs.SetFloat("lengthOfPowerupMultiplier2", lengthOfPowerupMultiplier2);	
	}
}

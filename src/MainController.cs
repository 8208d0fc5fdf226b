/*
 * Runs one hunting level: it reads the level and mode from the loaded scene name, counts down a
 * per-level timer, shows kill and bullet counts, and decides win or loss. Other scripts drive it
 * through the public static fields, raising updateStatus so that ShowStatus checks the outcome
 * half a second later. On a win it advances the saved level states through UpdateLevelData. On a
 * win or a loss it freezes time, sets pauseEnable so the pause toggle and the timer stop, and
 * shows the matching screen. The statics outlive the scene, so they are reset at every level
 * start.
 */
using System;
using System.Collections;
using UnityEngine;


public class MainController : MonoBehaviour
{

	// Controller GameObjects
	public GameObject PauseButton;
	public GameObject PauseScreen;

	public GameObject LevelClearScreen;
	public GameObject LevelClearScreenLast;

	public GameObject LevelFailedScreen;

	// Textmeshes
	public GameObject timerText;
	public GameObject bulletCountText;
	public GameObject animalcountText;

	/// <summary>
	/// Seconds left in the level; Start seeds it from gameTimeAllowed and timerLogic counts it down
	/// while pauseEnable is false.
	/// </summary>
	private float gameTimeRemaining;
	/// <summary>
	/// Stays false until the first Update has run resetData, so that reset happens once per scene
	/// load.
	/// </summary>
	private bool loadOnStart;
	private string text;

	public AudioClip levelfailed;
	public AudioClip levelcleared;
	private AudioSource audioSource;

	/// <summary>
	/// Seconds allowed per level, indexed by level number minus one: level 1 gets 60 and level 10
	/// gets 240.
	/// </summary>
	private float[] gameTimeAllowed = new float[] { 60f, 80f, 100f, 120f, 140f, 160f, 180f, 200f, 220f, 240f };

	/// <summary>
	/// Bullets per level and the kills needed to clear it, both indexed by level number minus one,
	/// so level numbers must lie in 1 to 10; level 3 gives 5 bullets and 4 kills.
	/// </summary>
	public static int[] bulletCountTotal = new int[] { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13 };
	public static int[] AnimalDeathCount = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 12 };
	/// <summary>
	/// These statics are shared with other scripts and survive scene loads, which is why resetData
	/// and Start put them back to their starting values.
	/// </summary>
	public static int currentAnimaldeathCount = 0;
	public static int bulletCount;
	public static int ModeCount = 0;
	/// <summary>
	/// Set once a win has been processed, so later ShowStatus runs neither save progress nor show
	/// the clear screen a second time.
	/// </summary>
	public static bool updateLevelVale = false;
	public static bool isPause = false;
	public static bool updateStatus = false;
	/// <summary>
	/// True once the level is won or lost; it hides the pause button, stops the timer and stops
	/// Update from toggling pause.
	/// </summary>
	public static bool pauseEnable = false;
	public static bool drawGUI = true;

	/// <summary>
	/// Besides the fields Start clears, this also restores Time.timeScale to 1, which an earlier
	/// win, loss or pause may have left at 0.
	/// </summary>
	public static void resetData()
	{
		ModeCount = 0;
		currentAnimaldeathCount = 0;
		isPause = false;
		updateLevelVale = false;
		updateStatus = false;
		pauseEnable = false;
		bulletCount = 0;
		Time.timeScale = 1;
		drawGUI = true;
	}

	// Use this for initialization
	void Start()
	{
		ModeCount = 0;
		currentAnimaldeathCount = 0;
		isPause = false;
		updateLevelVale = false;
		updateStatus = false;
		pauseEnable = false;
		bulletCount = 0;
		// Level 3 reads index 2, so the level starts with 100 seconds.
		gameTimeRemaining = gameTimeAllowed[LevelNumber() - 1];
		drawGUI = true;
		loadOnStart = false;
	}


	public static int LevelNumber()
	{

		string lvlName = Application.loadedLevelName;
		// Skips the 13-character prefix of names shaped like "Mode_1_Level_10", leaving "10"; a
		// shorter name or a non-numeric tail throws.
		string lvlNumString = lvlName.Substring(13);
		int lvlNum = int.Parse(lvlNumString);
		return lvlNum;
	}
	public static int ModeNumber()
	{
		string lvlName = Application.loadedLevelName;
		// Takes the one character after "Mode_", so "Mode_2_Level_4" gives 2.
		string modeNumString = lvlName.Substring(5, 1);
		int modeNum = int.Parse(modeNumString);
		return modeNum;
	}
	/// <summary>
	/// Each mode keeps a comma-separated list of level states under its own PlayerPrefs key. The
	/// entry at lvlNum - 1 moves on by one if it is next, then the entry at lvlNum, the following
	/// level, moves on by one if it is Lock. Clearing level 4 of mode 1 touches Bear entries 3 and
	/// 4. After level 10, the first entry of the next mode's list is unlocked instead; mode 3 has
	/// no next mode.
	/// </summary>
	private void UpdateLevelData(int lvlNum)
	{

		if (ModeNumber() == 1)
		{
			//Update the next level as "Current"
			string[] BearLevels = PlayerPrefs.GetString(DataHandler.BearKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			// Any state other than next is kept as it is, so replaying an already advanced level
			// leaves its entry unchanged.
			int currentLevel = int.Parse(BearLevels[lvlNum - 1]);
			if (currentLevel == (int)LevelFeatureState.next)
			{
				currentLevel += 1;
			}
			BearLevels[lvlNum - 1] = currentLevel.ToString();


			if (lvlNum == 10)
			{
				// Now the first level of the next mode; the Bear entry for level 10 was already
				// updated above.
				lvlNum = 1;
				//Unlock new mode
				string[] DeerLevels = PlayerPrefs.GetString(DataHandler.DeerKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
				currentLevel = int.Parse(DeerLevels[lvlNum - 1]);
				if (currentLevel == (int)LevelFeatureState.Lock)
				{
					currentLevel += 1;
				}
				DeerLevels[lvlNum - 1] = currentLevel.ToString();
				// Rebuilt with a comma after every entry; the trailing empty entry is dropped by
				// RemoveEmptyEntries on the next read.
				var sb2 = new System.Text.StringBuilder();
				foreach (var word in DeerLevels)
				{
					sb2.Append(word);
					sb2.Append(',');
				}
				PlayerPrefs.SetString(DataHandler.DeerKey, sb2.ToString());
			}
			else
			{
				//"Next" level unLock
				currentLevel = int.Parse(BearLevels[lvlNum]);
				if (currentLevel == (int)LevelFeatureState.Lock)
				{
					currentLevel += 1;
				}
				BearLevels[lvlNum] = currentLevel.ToString();
			}

			var sb = new System.Text.StringBuilder();
			foreach (var word in BearLevels)
			{
				sb.Append(word);
				sb.Append(',');
			}
			PlayerPrefs.SetString(DataHandler.BearKey, sb.ToString());

		}
		else if (ModeNumber() == 2)
		{
			//Update the next level as "Current"
			string[] DeerLevels = PlayerPrefs.GetString(DataHandler.DeerKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			int currentLevel = int.Parse(DeerLevels[lvlNum - 1]);
			if (currentLevel == (int)LevelFeatureState.next)
			{
				currentLevel += 1;
			}
			DeerLevels[lvlNum - 1] = currentLevel.ToString();


			if (lvlNum == 10)
			{
				lvlNum = 1;
				//Unlock new mode
				string[] RabbitLevels = PlayerPrefs.GetString(DataHandler.RabbitKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
				currentLevel = int.Parse(RabbitLevels[lvlNum - 1]);
				if (currentLevel == (int)LevelFeatureState.Lock)
				{
					currentLevel += 1;
				}
				RabbitLevels[lvlNum - 1] = currentLevel.ToString();
				var sb2 = new System.Text.StringBuilder();
				foreach (var word in RabbitLevels)
				{
					sb2.Append(word);
					sb2.Append(',');
				}
				PlayerPrefs.SetString(DataHandler.RabbitKey, sb2.ToString());
			}
			else
			{
				//"Next" level unLock
				currentLevel = int.Parse(DeerLevels[lvlNum]);
				if (currentLevel == (int)LevelFeatureState.Lock)
				{
					currentLevel += 1;
				}
				DeerLevels[lvlNum] = currentLevel.ToString();
			}

			var sb = new System.Text.StringBuilder();
			foreach (var word in DeerLevels)
			{
				sb.Append(word);
				sb.Append(',');
			}
			PlayerPrefs.SetString(DataHandler.DeerKey, sb.ToString());

		}
		else if (ModeNumber() == 3)
		{
			//Update the next level as "Current"
			string[] RabbitLevels = PlayerPrefs.GetString(DataHandler.RabbitKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			int currentLevel = int.Parse(RabbitLevels[lvlNum - 1]);
			if (currentLevel == (int)LevelFeatureState.next)
			{
				currentLevel += 1;
			}
			RabbitLevels[lvlNum - 1] = currentLevel.ToString();

			// Level 10 of the last mode has no following level or mode to unlock.
			if (lvlNum != 10)
			{
				//"Next" level unLock
				currentLevel = int.Parse(RabbitLevels[lvlNum]);
				if (currentLevel == (int)LevelFeatureState.Lock)
				{
					currentLevel += 1;
				}
				RabbitLevels[lvlNum] = currentLevel.ToString();
			}

			var sb = new System.Text.StringBuilder();
			foreach (var word in RabbitLevels)
			{
				sb.Append(word);
				sb.Append(',');
			}
			PlayerPrefs.SetString(DataHandler.RabbitKey, sb.ToString());

		}

	}
	// Update is called once per frame
	void Update()
	{
		if (!loadOnStart)
		{
			loadOnStart = true;
			resetData();
		}
		// While pauseEnable is false, isPause alone picks between the paused state (time frozen,
		// pause screen up) and normal play, applied again every frame.
		if (isPause && !pauseEnable)
		{
			drawGUI = false;
			Time.timeScale = 0;
			PauseButton.SetActive(false);
			PauseScreen.SetActive(true);
		}
		else if (!isPause && !pauseEnable)
		{
			drawGUI = true;
			Time.timeScale = 1;
			PauseButton.SetActive(true);
			PauseScreen.SetActive(false);
		}
		else if (pauseEnable)
		{
			// After a win or loss only the pause button is hidden; time scale and screens stay as
			// the end-of-level code left them.
			PauseButton.SetActive(false);
		}

		if (updateStatus)
		{
			updateStatus = false;
			// Clearing the flag first gives one check per request; WaitForSeconds uses scaled
			// time, so the check waits while time is frozen.
			StartCoroutine(ShowStatus(0.5f));
		}
		// Refreshed every frame as kills over target and bullets over total, such as "2/4" and
		// "3/5" on level 3.
		animalcountText.GetComponent<tk2dTextMesh>().text = currentAnimaldeathCount + "/" + AnimalDeathCount[LevelNumber() - 1];
		bulletCountText.GetComponent<tk2dTextMesh>().text = bulletCount + "/" + bulletCountTotal[LevelNumber() - 1];
		// Because timerLogic sets pauseEnable on time-out, its loss branch runs only once.
		if (!pauseEnable)
		{
			timerLogic();
		}

	}
	private void timerLogic()
	{

		if (gameTimeRemaining <= 0)
		{
			if (DataHandler.getSound() == "1")
			{
				audioSource = this.gameObject.AddComponent<AudioSource>();
				audioSource.clip = levelfailed;
				audioSource.Play();
			}
			gameTimeRemaining = 0;
			AdMobAndroid.displayInterstital();
			drawGUI = false;
			Time.timeScale = 0;
			pauseEnable = true;
			LevelFailedScreen.SetActive(true);
		}
		else
		{
			// Counts down by frame time, which is zero while Time.timeScale is 0, so the clock
			// halts during pause.
			gameTimeRemaining = gameTimeRemaining - Time.deltaTime;
		}

		// 75.4 seconds gives minutes 1.26 and seconds 15.4, floored and shown as "01:15".
		float minutes = (float)(gameTimeRemaining / 60.0);
		float seconds = (float)(gameTimeRemaining % 60.0);

		text = String.Format("{0:00}:{1:00}", Mathf.FloorToInt(minutes), Mathf.FloorToInt(seconds));
		timerText.GetComponent<tk2dTextMesh>().text = text;

	}


	/// <summary>
	/// After the delay, nothing happens while paused. A win is taken when kills equal the level's
	/// target, otherwise a loss when every bullet is used with kills still short; when neither
	/// holds, play goes on.
	/// </summary>
	private IEnumerator ShowStatus(float timeDelay)
	{
		
		yield return new WaitForSeconds(timeDelay);
		if (!isPause)
		{
			if (currentAnimaldeathCount == AnimalDeathCount[LevelNumber() - 1])
			{
				if (!updateLevelVale)
				{
					if (DataHandler.getSound() == "1")
					{
						audioSource = this.gameObject.AddComponent<AudioSource>();
						audioSource.clip = levelcleared;
						audioSource.Play();
					}
					drawGUI = false;
					Time.timeScale = 0;
					updateLevelVale = true;
					UpdateLevelData(LevelNumber());
					pauseEnable = true;
					AdMobAndroid.displayInterstital();
					// The tenth level of each mode gets its own clear screen.
					if (Application.loadedLevelName == "Mode_1_Level_10" || Application.loadedLevelName == "Mode_2_Level_10" || Application.loadedLevelName == "Mode_3_Level_10")
					{
						LevelClearScreenLast.SetActive(true);
					}
					else
					{
						LevelClearScreen.SetActive(true);
					}
				}

			}
			else if ((bulletCountTotal[LevelNumber() - 1] == bulletCount) && currentAnimaldeathCount < AnimalDeathCount[LevelNumber() - 1])
			{
				if (DataHandler.getSound() == "1")
				{
					audioSource = this.gameObject.AddComponent<AudioSource>();
					audioSource.clip = levelfailed;
					audioSource.Play();
				}
				AdMobAndroid.displayInterstital();
				drawGUI = false;
				Time.timeScale = 0;
				pauseEnable = true;
				LevelFailedScreen.SetActive(true);
			}
		}
	}
}

/*
 * Drives the mode-selection menu: MainController.ModeCount picks one of four camera poses, and for
 * the first three it also shows the logo and level UI and paints each level icon from that mode's
 * saved states. ChangeView applies the pose and icons again every frame. Raising changeViewZone,
 * done in Start, makes ModeView set the left and right arrow buttons 0.05 seconds later, hiding
 * the arrow at either end of the range 0 to 3.
 */
using UnityEngine;
using System.Collections;

public class ModeController : MonoBehaviour
{


	public GameObject RightArrowButton;
	public GameObject LeftArrowButton;

	public GameObject MainCamera;
	/// <summary>
	/// Level icons, indexed like the entries of a mode's saved state list, so it needs at least as
	/// many elements as there are saved entries.
	/// </summary>
	public GameObject[] _logomanager;
	public GameObject _logoUI;
	public GameObject _LevelUI;
	/// <summary>
	/// Shared flag; each time it is raised, the next Update clears it and schedules one arrow
	/// refresh.
	/// </summary>
	public static bool changeViewZone = false;
	// Use this for initialization
	void Start()
	{
		changeViewZone = true;
	}
	/// <summary>
	/// Reads the comma-separated Bear states and gives each icon its own sprite for Lock, next and
	/// current; any other state leaves that icon unchanged. The Deer and Rabbit versions below do
	/// the same with their own keys.
	/// </summary>
	private void BearModeLevelFeature()
	{
		string[] BearLevelState = PlayerPrefs.GetString(DataHandler.BearKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < BearLevelState.Length; i++)
		{
			int currrentLevel = int.Parse(BearLevelState[i]);
			if (currrentLevel == (int)LevelFeatureState.Lock)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 22;
			}
			else if (currrentLevel == (int)LevelFeatureState.next)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 14;
			}
			else if (currrentLevel == (int)LevelFeatureState.current)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 15;
			}
		}
	}

	private void DeerModeLevelFeature()
	{
		string[] DeerLevelState = PlayerPrefs.GetString(DataHandler.DeerKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < DeerLevelState.Length; i++)
		{
			int currrentLevel = int.Parse(DeerLevelState[i]);
			if (currrentLevel == (int)LevelFeatureState.Lock)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 22;
			}
			else if (currrentLevel == (int)LevelFeatureState.next)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 14;
			}
			else if (currrentLevel == (int)LevelFeatureState.current)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 15;
			}
		}
	}

	private void RabbitModeLevelFeature()
	{
		string[] RabbitLevelState = PlayerPrefs.GetString(DataHandler.RabbitKey).Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < RabbitLevelState.Length; i++)
		{
			int currrentLevel = int.Parse(RabbitLevelState[i]);
			if (currrentLevel == (int)LevelFeatureState.Lock)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 22;
			}
			else if (currrentLevel == (int)LevelFeatureState.next)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 14;
			}
			else if (currrentLevel == (int)LevelFeatureState.current)
			{
				_logomanager[i].GetComponent<tk2dSprite>().spriteId = 15;
			}
		}
	}
	// Update is called once per frame
	void Update()
	{
		ChangeView();
		
		if (changeViewZone)
		{
			changeViewZone = false;
			StartCoroutine(ModeView(0.05f));
		}
	}

	private IEnumerator ModeView(float timeDelay)
	{

		yield return new WaitForSeconds(timeDelay);
		ButtonVisiblity();
	}

	void ChangeView()
	{
		// Case 3 shows no mode's levels, so the logo and level UI are hidden there; values outside
		// 0 to 3 only log.
		switch (MainController.ModeCount)
		{
			case 0:
				MainCamera.transform.localPosition = new Vector3(109f, 13, 109);
				MainCamera.transform.localEulerAngles = new Vector3(15.5f, 315, 368);
				_logoUI.SetActive(true);
				_LevelUI.SetActive(true);
				BearModeLevelFeature();
				break;
			case 1:
				MainCamera.transform.localPosition = new Vector3(110f, 11.5f, 99f);
				MainCamera.transform.localEulerAngles = new Vector3(3, 54f, 6);
				_logoUI.SetActive(true);
				_LevelUI.SetActive(true);
				DeerModeLevelFeature();
				break;
			case 2:
				MainCamera.transform.localPosition = new Vector3(98.7f, 11f, 99.4f);
				MainCamera.transform.localEulerAngles = new Vector3(3f, 336, -1);
				_logoUI.SetActive(true);
				_LevelUI.SetActive(true);
				RabbitModeLevelFeature();
				break;
			case 3:
				MainCamera.transform.localPosition = new Vector3(123.6771f, 13.51651f, 132.0253f);
				MainCamera.transform.localEulerAngles = new Vector3(6, 347, 0);
				_logoUI.SetActive(false);
				_LevelUI.SetActive(false);
				break;
			default:
				Debug.Log("none of the above");
				break;
		}
	}
	void ButtonVisiblity()
	{
		switch (MainController.ModeCount)
		{
			// Mode 0 also applies its camera pose and icons here, as ChangeView does every frame.
			case 0:
				LeftArrowButton.SetActive(false);
				RightArrowButton.SetActive(true);
				MainCamera.transform.localPosition = new Vector3(109f, 13, 109);
				MainCamera.transform.localEulerAngles = new Vector3(15.5f, 315, 368);
				_logoUI.SetActive(true);
				_LevelUI.SetActive(true);
				BearModeLevelFeature();
				break;
			case 1:
				LeftArrowButton.SetActive(true);
				RightArrowButton.SetActive(true);
				break;
			case 2:
				LeftArrowButton.SetActive(true);
				RightArrowButton.SetActive(true);
				break;
			case 3:
				// Only the first mode hides the left arrow and only the last one hides the right
				// arrow.
				LeftArrowButton.SetActive(true);
				RightArrowButton.SetActive(false);
				break;
			default:
				Debug.Log("none of the above");
				break;
		}
	}
}

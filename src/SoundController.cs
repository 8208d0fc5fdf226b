/*
 * Plays the gameplay music on loop from an object kept across scene loads, and every frame mutes
 * or unmutes it to follow the saved sound setting "1" or "0".
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public AudioClip gamePlayBGSound;
	public AudioClip MenuBGSound;
	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad (gameObject);
		gameObject.audio.clip = gamePlayBGSound;
		gameObject.audio.Play();
		gameObject.GetComponent<AudioSource>().audio.loop = true;
	}

	void checkSound()
	{
		if(DataHandler.getSound() == "1")
		{
			gameObject.audio.mute = false;
		}
		else if(DataHandler.getSound() == "0")
		{
			gameObject.audio.mute = true;
		}
	}
	// Update is called once per frame
	void Update()
	{
		checkSound();
	}
}

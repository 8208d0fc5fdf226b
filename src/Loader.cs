using UnityEngine;

/// <summary>
/// Empty behaviour; it does nothing per frame and keeps no state.
/// </summary>
public class Loader : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}

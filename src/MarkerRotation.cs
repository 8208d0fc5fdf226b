using UnityEngine;

/// <summary>
/// Copies only the parent's yaw, so the marker stays level while the parent pitches or rolls.
/// </summary>
public class MarkerRotation : MonoBehaviour
{
	public GameObject CameraObject;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		transform.eulerAngles = new Vector3(0, transform.parent.eulerAngles.y, 0);
	}
}

using UnityEngine;

public class AIAnimalGravity : MonoBehaviour {
    private float vSpeed = 0f;
    private float gravity = 9.8f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        CharacterController controller = GetComponent<CharacterController>();
        // Fall speed grows by 9.8 per second every second and carries over between frames until the controller is grounded.
        if (controller.isGrounded) vSpeed = 0f;
        vSpeed -= gravity * Time.deltaTime;
        controller.Move(new Vector3(0, vSpeed, 0) * Time.deltaTime);

	}
}

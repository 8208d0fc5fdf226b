using UnityEngine;

public class BeerAnimationController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // First change after 2 s, then every 5 s.
        InvokeRepeating("changeAnim", 2f, 5f);
	}

    void changeAnim()
    {
        // Values 0 to 9, so a roar has a 1 in 10 chance.
        int x = Random.Range(0,10);
        if (x == 2)
        {
            animation.CrossFade("4LegsRoar");
        }
        else {
            animation.CrossFade("idle4Legs");
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}

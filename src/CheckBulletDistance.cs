/*
 * Once, at start, this finds every object tagged Animal and picks the one nearest to this object.
 * If that animal is within 5 units, it plays its run clip and raises the shared static
 * MoveAnimal.Speed to 1. After 5 seconds a coroutine switches it back to walk at 0.7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckBulletDistance : MonoBehaviour {
	public List<Transform> AnimalList = new List<Transform>();
    private Transform shortestDistanceAnimal;
    private Transform target;
	// Use this for initialization
	void Start () {

        GameObject [] allAnimal = GameObject.FindGameObjectsWithTag("Animal");
		for(int i = 0;i<allAnimal.Length;i++)
        {
            AnimalList.Add(allAnimal[i].transform);
        }
		if(AnimalList.Count>0)
		{
			shortestDistanceAnimal = AnimalList[0];
			ClosestDistance = Vector3.Distance(this.transform.position,AnimalList[0].position);
			for(int i = 1;i<AnimalList.Count;i++)
				{
					distance = Vector3.Distance(this.transform.position,AnimalList[i].transform.position);
					if(distance<ClosestDistance)
					{
						ClosestDistance = distance;
                        shortestDistanceAnimal = AnimalList[i];
					}
				}
            target = shortestDistanceAnimal;
		}
        // The count check matters here: with no animals ClosestDistance is still 0, which would
        // pass the distance test while target is unset.
        if(ClosestDistance<5 && AnimalList.Count>0)
        {
            target.animation.Play("run");
            MoveAnimal.Speed = 1f;
            StartCoroutine(StopRun(5.0f));

        }
	}
    IEnumerator StopRun(float timeDelay)
    {
        
        yield return new WaitForSeconds(timeDelay);
		if(target!=null)
		{
			// An animal that has been shot is retagged deadbody, so it is not put back into its
			// walk animation.
			if( target.transform.tag =="Animal")
			{
				target.animation.CrossFade("walk");
				MoveAnimal.Speed = 0.7f;
			}
		}
    }
    float distance;
    float ClosestDistance;
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * Each animal walks toward a randomly chosen waypoint and picks a new one when it comes within its
 * arrival radius. A trigger hit by a Bullet-tagged object stops movement, increments the global
 * death count, retags the animal, plays its death clip once and destroys the bullet. Once no
 * animation is playing, the animal is destroyed 2.5 seconds later.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MoveAnimal : MonoBehaviour
{

    /// <summary>
    /// This is static, so every animal and CheckBulletDistance share one value, and each frame's
    /// assignment below overwrites it.
    /// </summary>
    public static float Speed = 0.7f;
    public Transform[] movePosition;
    public Vector3 targetPosition;
    public int timethink;
    public bool isBulletHit;
    /// <summary>
    /// This is the arrival radius: 1 unit for RABBIT and 5 units for STAG and BEAR.
    /// </summary>
    private float distanceFactor = 5f;
    public AudioClip animalSound;
    
    // Use this for initialization
    void Start()
    {
        transform.animation["walk"].speed = 0.5f;
        targetPosition = movePosition[Random.Range(0, movePosition.Length)].position;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.name == "RABBIT")
        {
            distanceFactor = 1f;
           
        }
        else if (transform.name == "STAG")
        {
            distanceFactor = 5f;
        }
        else if (transform.name == "BEAR")
        {
            distanceFactor = 5f;
        }




        if (!isBulletHit)
        {
            float distance = Vector3.Distance(transform.position, targetPosition);
            if (distance < distanceFactor)
            {
                targetPosition = movePosition[Random.Range(0, movePosition.Length)].position;
            }

            
            

          

            if (transform.name == "RABBIT")
            {
                Speed = 0.3f;
            }
            else if (transform.name == "STAG")
            {
                Speed = 0.7f;
            }
            else if (transform.name == "BEAR")
            {
                Speed = 0.7f;
            }


            // Matching the height keeps the look rotation level, so the animal only turns about
            // the vertical axis.
            targetPosition.y = transform.position.y;
            Quaternion toRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);

            // Using Time.deltaTime as the blend gives an eased turn: at 60 fps, each frame closes
            // about 1/60 of the remaining angle.
            transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, Time.deltaTime);

             // MoveTowards never overshoots; at Speed 0.7 the animal covers 0.7 units per second.
             transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
        }

       
       
        // After the once-only death clip ends, nothing is playing, so removal is scheduled.
        if (!animation.isPlaying)
        {
            Destroy(gameObject, 2.5f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // The isBulletHit guard keeps a second bullet from counting the same kill twice.
        if (other.gameObject.tag == "Bullet" && !isBulletHit)
        {
            if (DataHandler.getSound() == "1")
            {
                audio.PlayOneShot(animalSound);
            }

            MainController.currentAnimaldeathCount++;
            transform.tag = "deadbody";
            isBulletHit = true;
        
            animation["4LegsDeath"].wrapMode = WrapMode.Once;
            animation.Play("4LegsDeath");
            Destroy(other.gameObject);

        }
    }
}

/*
 * Turns this object toward the "Player" each frame, and walks it forward while it is within range,
 * using distance bands to choose between turning only and turning plus moving.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    Transform target;
    /// <summary>
    /// stop defaults to 0 and range equals range2 at 10, so the turn-only outer band matches only
    /// at exactly 10; at distance 6 the object turns and moves moveSpeed × deltaTime, which is 0.06
    /// at 0.02 s.
    /// </summary>
    float moveSpeed = 3, rotationSpeed = 3,  range= 10f, range2=10f, stop ;
    Transform myTransform;

    void Awake ()
    {
        myTransform = transform;
    }

    void Start ()
    {
        target = GameObject.FindWithTag ("Player").transform;
    }

    void Update ()
    {
        float distance = Vector3.Distance (myTransform.position, target.position);

        if (distance <= range2 && distance >= range) {
            myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }
        else if (distance <= range && distance > stop) {
            myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (target.position - myTransform.position), rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
            
           
        }

        else if (distance <= stop)
        {
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
        }

    }
       

}

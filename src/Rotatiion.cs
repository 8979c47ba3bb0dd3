using UnityEngine;

public class Rotatiion : MonoBehaviour {
	 

	// Use this for initialization
	void Start () 
    {

                
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Spins about the local Z axis at 18 degrees per second, whatever the frame rate.
        transform.Rotate(0, 0, 18 *Time.deltaTime);
       
	}
}

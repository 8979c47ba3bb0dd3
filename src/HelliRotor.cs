/*
 * Spins about Y at rotationsPerMinute turns per minute, since 360 degrees over 60 seconds is 6
 * degrees per second per rpm.
 */
using UnityEngine;

public class HelliRotor : MonoBehaviour 
{
public float rotationsPerMinute;

	void Start () {
	
	}
	
	
	void Update () {
	transform.Rotate(new Vector3(0, 6 * rotationsPerMinute * Time.deltaTime, 0));
	}
}

/*
 * Spins the object around z at rotationSpeed degrees per second; reverse flips the direction.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	public bool reverse;
	public float rotationSpeed = 99f;
	void Update () 
	{
		if(reverse)
		{
			transform.Rotate (Vector3.back * Time.deltaTime * rotationSpeed);
		}
		else
		{
			transform.Rotate (Vector3.forward * Time.deltaTime * rotationSpeed);
		}
	}
}

/*
 * Moves the object down or right at speed units per second while StaticVariables.PauseBelt is
 * false, and jumps it back to initialDistance once it passes resetDistance.
 */
using UnityEngine;

public class BeltMove : MonoBehaviour {
	public float speed;
	public float resetDistance;
	public float initialDistance;
	public bool isVertical;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float moveSpeed = speed * Time.deltaTime;
		if(StaticVariables.PauseBelt == false)
		{
			if(isVertical)
			{
				transform.Translate(Vector3.down * moveSpeed , Space.World);
				// Vertical belts reset when y falls below resetDistance, horizontal belts when x
				// rises above it, so the two directions use opposite comparisons.
				if(transform.position.y < resetDistance )
				{
					transform.position = new Vector3(transform.position.x , initialDistance , transform.position.z);
				}
			}
			else
			{
				transform.Translate(Vector3.right * moveSpeed , Space.World);
				if(transform.position.x > resetDistance )
				{
					transform.position = new Vector3(initialDistance  , transform.position.y , transform.position.z);
				}
			}
		}
	}
}

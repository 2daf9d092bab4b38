/*
 * Spins the object 20 degrees per frame about its x axis unless the game is paused.
 */
using UnityEngine;

public class ShoeRotate : MonoBehaviour
{
	private float speed = 20f;

	void Start()
	{
	}

    void Update()
    {
	    if (Time.timeScale == 0)
		    return;
	    transform.Rotate(Vector3.right * speed); 
    }
}

/*
 * Slides the object along +x at Speed units per second and snaps it back to pos once x reaches 20.
 */
using UnityEngine;

public class FloorMove : MonoBehaviour
{
    public Transform pos;
    public float Speed = 10f;

    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x >= 20f)
        {
            transform.position = pos.position;
        }

        transform.Translate(Vector3.right * Speed * Time.deltaTime);
    }
}

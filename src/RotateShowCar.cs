/*
 * Spins the showroom car around its local z axis. A one-finger drag inside a vertical screen band
 * turns it by the horizontal finger movement. Otherwise it spins on its own while
 * CarportManager.instance.IsRotate is true. When IsRotate is false, the spin switches back on once
 * timer reaches one second.
 */
using DG.Tweening;
using UnityEngine;

public class RotateShowCar : MonoBehaviour
{
    public GameObject RotateCar;
    public float RotateSpeed = 10f;
    private Vector2 touchDeltaPosition;
    private float timer = 0;

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        timer += Time.deltaTime;
        Rotate();
    }

    private void Rotate()
    {
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            // Touch y is measured from the bottom, so only drags between about 56% and 90% of
            // screen height count.
            if (Input.GetTouch(0).position.y >= Screen.height * 0.5555556f
                && Input.GetTouch(0).position.y <= Screen.height * 0.8974359f)
            {
                touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                RotateCar.transform.Rotate(0f, 0f, -touchDeltaPosition.x * RotateSpeed * Time.deltaTime);
            }
        }
        else
        {
            if (CarportManager.instance.IsRotate)
            {
                RotateCar.transform.Rotate(0f, 0f, RotateSpeed * Time.deltaTime);
                // Resetting the timer on each auto-spin frame means the one-second wait restarts
                // from the last spun frame.
                timer = 0;
            }
            else
            {
                if (timer >= 1)
                {
                    CarportManager.instance.IsRotate = true;
                }
            }
        }
    }
}

using UnityEngine;

public class SetFalseSelf : MonoBehaviour
{
    private float timer = 0;
    public float Timer = 5.0f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject.activeInHierarchy)
        {
            timer += Time.deltaTime;
            // Each showing lasts Timer seconds, 5 by default, because the count resets when the
            // object hides.
            if (timer >= Timer)
            {
                gameObject.SetActive(false);
                timer = 0;
            }
        }
    }
}

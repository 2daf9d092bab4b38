/*
 * Counts frames and shows the average frame rate over each UpdateInterval of real time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFPS : MonoBehaviour
{
    private float _lastInterval;
    private int _frames = 0;
    public float UpdateInterval = 0.5f;
    private float _fps;
    public Text FPS;

    void Start()
    {
        // Asks the engine for up to 120 frames per second.
        Application.targetFrameRate = 120;
        _frames = 0;
    }

    void Update()
    {
        _frames++;
        if (Time.realtimeSinceStartup > _lastInterval + UpdateInterval)
        {
            // Example: 30 frames over 0.5 seconds gives 60.00. The text between updates shows the
            // last value.
            _fps = _frames / (Time.realtimeSinceStartup - _lastInterval);
            _frames = 0;
            _lastInterval = Time.realtimeSinceStartup;
        }

        FPS.text = _fps.ToString("f2");
    }
}

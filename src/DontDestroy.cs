/*
 * Keeps its object across scene loads and sets the target frame rate in Awake; it can also log FPS
 * into an eight-slot ring buffer and test whether their mean reaches 26.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroy : MonoBehaviour
{
    float f_LastInterval;
    int i_Frames;
    float f_Fps;

    const int fpsArrayLen = 8;
    int fpsIndex;
    const int standardFPS = 26;

    public int targetFrameRate = 60;
    float f_UpdateInterval = 0.5f;
    float[] fpsArray = new float[fpsArrayLen];

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = targetFrameRate;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FPSUpdate()
    {
        i_Frames++;

        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            // Frames counted since the last window over elapsed real seconds, e.g. 30 frames in
            // 0.5 s gives 60.
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;

            //saving the fps value to array 
            fpsArray[fpsIndex] = f_Fps;
            fpsIndex = ++fpsIndex % fpsArrayLen;
        }
    }
    
    bool IsStandFPS()
    {
        float fps = 0;
        for(int i = 0; i < fpsArray.Length; i++)
        {
            fps += fpsArray[i];
        }
        // Unfilled slots are still zero, so the mean stays low until eight windows are recorded.
        fps /= fpsArray.Length;

        if(fps < standardFPS)
        {
            return false;
        }

        return true;
    }
}

using UnityEngine;

public class ExitGame : MonoBehaviour
{
    public GameObject _ExitUI;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Exit()
    {
        // Ignored in the Unity Editor; it only quits a built player.
        Application.Quit();
    }

    public void Return()
    {
        _ExitUI.SetActive(false);
    }
}

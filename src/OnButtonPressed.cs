using UnityEngine;
using UnityEngine.EventSystems;

public class OnButtonPressed : MonoBehaviour, IPointerDownHandler
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Fires on press rather than on release, so play stops as soon as the button is touched.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        GameManager.instance._IsPlay = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}

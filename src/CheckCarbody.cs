/*
 * Shows a car body's slot as owned or locked. Start loads the body's CarInfo; if any IsHave entry
 * is 1, both images stay full white and SuoUI is hidden, otherwise both are dimmed to half gray
 * and SuoUI is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckCarbody : MonoBehaviour
{
    public int CarbodyIndex;
    public Image CarImage;
    public Image carImage;
    private Color lowColor;
    private Color normalColor;
    public GameObject SuoUI;
    public GameObject TishiUI;
    private CurrentCarInfo _currentCarInfo;
    private CarInfo _carInfo;
    // Start is called before the first frame update
    void Start()
    {
        TishiUI.SetActive(false);
        lowColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        normalColor = new Color(1f, 1f, 1f, 1f);
        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _carInfo = LocalData.instance.GetData(CarbodyIndex);
        int isHave = 0;
        // One owned entry is enough, so IsHave {0, 0, 1} counts as owned; an empty IsHave leaves
        // isHave at 0 and the body locked.
        foreach (int item in _carInfo.IsHave)
        {
            if(item==1)
            {
                isHave = 1;
            }
        }
        if (isHave == 0)
        {
            carImage.color = lowColor;
            CarImage.color = lowColor;
            SuoUI.SetActive(true);
        }
        else
        {
            carImage.color = normalColor;
            CarImage.color = normalColor;
            SuoUI.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

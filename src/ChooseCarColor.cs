/*
 * Drives one body-and-color toggle in the car picker using two CurrentLocalData records. Record 0
 * is overwritten with this pair's data while the toggle is on, and record 1 changes only in
 * SetColor. Every frame, Update compares this pair with record 1 and with ownership, then shows
 * one of CurrentColor, ChangeColor or NohaveColor, or none of them, and dims unowned pairs. Start
 * sets the same state once, and changes to the records are saved with SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseCarColor : MonoBehaviour
{
    private Animation _chooseAnimation;
    public GameObject _Price;
    public Text _price;
    /// <summary>
    /// CarcolorIndex indexes the IsHave, Price, Color, Time and Beishu arrays of the body's
    /// CarInfo, so it must be in range for all of them.
    /// </summary>
    public int CarbodyIndex;
    public int CarcolorIndex;
    public GameObject ChangeColor;
    public GameObject CurrentColor;
    public GameObject NohaveColor;
    public Image CarImage;
    public Image carImage;
    private Color lowColor;
    private Color normalColor;
    private int _carbodyIndex;
    private int _carcolorIndex;
    private Toggle toggle;
    private CurrentCarInfo _currentCarInfo;
    private CarInfo _carInfo;
    private CurrentCarInfo _reallyCarInfo;

    void Start()
    {
        _chooseAnimation = GetComponent<Animation>();
        lowColor = new Color(0.5f, 0.5f, 0.5f, 1f);
        normalColor = new Color(1f, 1f, 1f, 1f);
        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _carInfo = LocalData.instance.GetData(CarbodyIndex);
        toggle = GetComponent<Toggle>();
        _carbodyIndex = _reallyCarInfo.Index;
        _carcolorIndex = _reallyCarInfo.Color;
        // The price label is hidden for color slot 0 and for owned slots; nothing in this class
        // shows it again once it is hidden.
        _price.text = _carInfo.Price[CarcolorIndex].ToString();
        if (CarcolorIndex == 0 || _carInfo.IsHave[CarcolorIndex] == 1)
        {
            _Price.SetActive(false);
        }

        // Checks run in priority order: first the pair matching record 1, then an unowned pair,
        // then a toggled-on pair, which also copies its data into record 0. The match compares the
        // slot number with record 1's stored Color, which SetColor sets from Color[CarcolorIndex].
        // The two agree only when that table holds each slot's own number, for example Color[2] ==
        // 2.
        if (CarbodyIndex == _carbodyIndex && CarcolorIndex == _carcolorIndex)
        {
            ChangeColor.SetActive(false);
            CurrentColor.SetActive(true);
            NohaveColor.SetActive(false);
            carImage.color = normalColor;
            CarImage.color = normalColor;
        }
        else if (LocalData.instance.GetData(CarbodyIndex).IsHave[CarcolorIndex] == 0)
        {
            ChangeColor.SetActive(false);
            CurrentColor.SetActive(false);
            NohaveColor.SetActive(true);
            carImage.color = lowColor;
            CarImage.color = lowColor;
        }
        else if (toggle.isOn)
        {
            ChangeColor.SetActive(true);
            CurrentColor.SetActive(false);
            NohaveColor.SetActive(false);
            carImage.color = normalColor;
            CarImage.color = normalColor;
            _currentCarInfo.Index = _carInfo.Index;
            _currentCarInfo.Name = _carInfo.Name;
            _currentCarInfo.Color = _carInfo.Color[CarcolorIndex];
            _currentCarInfo.Time = _carInfo.Time[CarcolorIndex];
            _currentCarInfo.Beishu = _carInfo.Beishu[CarcolorIndex];
        }
        else
        {
            ChangeColor.SetActive(false);
            CurrentColor.SetActive(false);
            NohaveColor.SetActive(false);
            carImage.color = normalColor;
            CarImage.color = normalColor;
        }
        // This save runs even when no branch wrote anything, so the list is saved each time this
        // toggle starts.
        CurrentLocalData.instance.SetData();
    }

    /// <summary>
    /// Makes this pair the selection in both records, marks it as current and saves. It needs an
    /// Animation component holding a ChooseColorAnimation clip.
    /// </summary>
    public void SetColor()
    {
        AudioManager.Instance.PlayAudioEffectA("que-ren-xuan-ze-yin-xiao", true);
        _chooseAnimation.Play("ChooseColorAnimation");
        Debug.LogError("----------------更新数据");
        _currentCarInfo.Index = _carInfo.Index;
        _currentCarInfo.Name = _carInfo.Name;
        _currentCarInfo.Color = _carInfo.Color[CarcolorIndex];
        _currentCarInfo.Time = _carInfo.Time[CarcolorIndex];
        _currentCarInfo.Beishu = _carInfo.Beishu[CarcolorIndex];

        _reallyCarInfo.Index = _carInfo.Index;
        _reallyCarInfo.Name = _carInfo.Name;
        _reallyCarInfo.Color = _carInfo.Color[CarcolorIndex];
        _reallyCarInfo.Time = _carInfo.Time[CarcolorIndex];
        _reallyCarInfo.Beishu = _carInfo.Beishu[CarcolorIndex];

        ChangeColor.SetActive(false);
        CurrentColor.SetActive(true);
        NohaveColor.SetActive(false);
        carImage.color = normalColor;
        CarImage.color = normalColor;

        CurrentLocalData.instance.SetData();
    }
    // Update is called once per frame
    void Update()
    {
        // Checked every frame so that a slot which becomes owned loses its price label without a
        // restart.
        if (CarcolorIndex == 0||_carInfo.IsHave[CarcolorIndex]==1)
        {
            _Price.SetActive(false);
        }
        // Record 1 is read again every frame so that another toggle's SetColor takes the
        // CurrentColor mark away from this one.
        _carbodyIndex = _reallyCarInfo.Index;
        _carcolorIndex = _reallyCarInfo.Color;
        // While the toggle is on, record 0 is rewritten and the whole list is saved on every
        // frame. For an owned pair the two inner ifs test opposite conditions, so exactly one of
        // them runs.
        if (toggle.isOn)
        {
            if (LocalData.instance.GetData(CarbodyIndex).IsHave[CarcolorIndex] == 1)
            {
                if (CarbodyIndex != _carbodyIndex || CarcolorIndex != _carcolorIndex)
                {
                    ChangeColor.SetActive(true);
                    CurrentColor.SetActive(false);
                    NohaveColor.SetActive(false);
                    carImage.color = normalColor;
                    CarImage.color = normalColor;
                    _currentCarInfo.Index = _carInfo.Index;
                    _currentCarInfo.Name = _carInfo.Name;
                    _currentCarInfo.Color = _carInfo.Color[CarcolorIndex];
                    _currentCarInfo.Time = _carInfo.Time[CarcolorIndex];
                    _currentCarInfo.Beishu = _carInfo.Beishu[CarcolorIndex];
                }
                if (CarbodyIndex == _carbodyIndex && CarcolorIndex == _carcolorIndex)
                {
                    ChangeColor.SetActive(false);
                    CurrentColor.SetActive(true);
                    NohaveColor.SetActive(false);
                    carImage.color = normalColor;
                    CarImage.color = normalColor;
                    _currentCarInfo.Index = _carInfo.Index;
                    _currentCarInfo.Name = _carInfo.Name;
                    _currentCarInfo.Color = _carInfo.Color[CarcolorIndex];
                    _currentCarInfo.Time = _carInfo.Time[CarcolorIndex];
                    _currentCarInfo.Beishu = _carInfo.Beishu[CarcolorIndex];
                }
            }
            else
            {
                ChangeColor.SetActive(false);
                CurrentColor.SetActive(false);
                NohaveColor.SetActive(true);
                carImage.color = lowColor;
                CarImage.color = lowColor;
                _currentCarInfo.Index = _carInfo.Index;
                _currentCarInfo.Name = _carInfo.Name;
                _currentCarInfo.Color = _carInfo.Color[CarcolorIndex];
                _currentCarInfo.Time = _carInfo.Time[CarcolorIndex];
                _currentCarInfo.Beishu = _carInfo.Beishu[CarcolorIndex];
            }
            CurrentLocalData.instance.SetData();
        }
        else
        {
            // While the toggle is off, only the display changes and neither record is written; an
            // owned pair that is not the one in record 1 shows no marker.
            if (LocalData.instance.GetData(CarbodyIndex).IsHave[CarcolorIndex] == 1)
            {
                if (CarbodyIndex != _carbodyIndex || CarcolorIndex != _carcolorIndex)
                {
                    ChangeColor.SetActive(false);
                    CurrentColor.SetActive(false);
                    NohaveColor.SetActive(false);
                    carImage.color = normalColor;
                    CarImage.color = normalColor;
                }
                if (CarbodyIndex == _carbodyIndex && CarcolorIndex == _carcolorIndex)
                {
                    ChangeColor.SetActive(false);
                    CurrentColor.SetActive(true);
                    NohaveColor.SetActive(false);
                    carImage.color = normalColor;
                    CarImage.color = normalColor;
                }
            }
            else
            {
                ChangeColor.SetActive(false);
                CurrentColor.SetActive(false);
                NohaveColor.SetActive(true);
                carImage.color = lowColor;
                CarImage.color = lowColor;
            }
        }
    }
}

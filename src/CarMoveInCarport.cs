/*
 * Drives one car in the carport scene. At Start it reads two records from CurrentLocalData (slots
 * 0 and 1) and its own catalogue entry from LocalData by _index. It then tweens itself to TopPoint
 * when slot 1's Index equals _index, and to FootPoint otherwise. MoveUp makes this car the slot 0
 * record, raises it and lowers every other car in CarList. ChangeTexture0–2 apply skin slot 0, 1
 * or 2 to CarMaterial, copy that slot's Color, Time and Beishu into slot 0 and save. When that
 * slot's IsHave entry is 0, slot 0 shows an unlock hint and slots 1 and 2 fill in PayUI.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CarMoveInCarport : MonoBehaviour
{
    /// <summary>
    /// Key passed to LocalData.GetData. Start compares it with the Index of the CurrentLocalData
    /// slot 1 record to choose this car's starting point.
    /// </summary>
    public int _index;
    /// <summary>
    /// Targets for the one-second DOTween moves: TopPoint for the car that is raised, FootPoint for
    /// the rest. MoveUp sends every car in CarList to this component's two points.
    /// </summary>
    public Transform TopPoint;
    public Transform FootPoint;
    public GameObject JiesuoTishi1;
    public GameObject JiesuoTishi2;

    public GameObject PayUI;
    public Text _CarName;
    public Text _CarPrice;
    public Text _CarBeishu;
    public Text _CarTime;
    public Image _CarColor;

    /// <summary>
    /// MoveUp matches entries against this GameObject's name, so each car needs a distinct name.
    /// Every entry sharing the name would rise.
    /// </summary>
    public List<GameObject> CarList = new List<GameObject>();
    public List<Sprite> _carcolorList = new List<Sprite>();
    public Material CarMaterial;
    public GameObject ChangeEffect;
    public GameObject Door;
    Animator doorAnima;
    /// <summary>
    /// Indexed by slot number 0–2 in ChangeTexture0–2 and by the stored Color value in Start. It
    /// must hold an entry for every such value.
    /// </summary>
    public List<Texture> TextureList = new List<Texture>();

    /// <summary>
    /// Fetched in Start and fetched again in each ChangeTexture call. MoveUp uses whichever records
    /// were fetched last.
    /// </summary>
    CurrentCarInfo _currentCarInfo;
    CurrentCarInfo _reallyCarInfo;
    CarInfo _carInfo;
    private void Start()
    {
        JiesuoTishi1.SetActive(false);
        JiesuoTishi2.SetActive(false);
        ChangeEffect.SetActive(false);
        doorAnima = Door.GetComponent<Animator>();


        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _carInfo = LocalData.instance.GetData(_index);

        int reallyIndex = _reallyCarInfo.Index;

        CarportManager.instance.IsRotate = false;

        // Example: if reallyIndex is 2, only the car whose _index is 2 rises and gets the texture
        // picked by the stored Color. Every other car drops to FootPoint and leaves the material
        // unchanged.
        if (_index == reallyIndex)
        {
            transform.DOMove(TopPoint.position, 1);
            CarMaterial.mainTexture = TextureList[_reallyCarInfo.Color];
            CarMaterial.SetTexture("_EmissionMap",TextureList[_reallyCarInfo.Color]);
        }
        else
        {
            transform.DOMove(FootPoint.position, 1);
        }

    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void MoveUp()
    {
        JiesuoTishi1.SetActive(false);
        JiesuoTishi2.SetActive(false);
        ChangeEffect.SetActive(false);
        // Switching the effect off and then on again makes Unity run its disable and enable
        // callbacks. The effect restarts even if it was already showing.
        ChangeEffect.SetActive(true);
        // Only Index and Name change here. Color, Time and Beishu keep whatever the last
        // ChangeTexture call wrote.
        _currentCarInfo.Index = _carInfo.Index;
        _currentCarInfo.Name = _carInfo.Name;
        CarportManager.instance.IsRotate = false;
   
        doorAnima.SetTrigger("isMove");
        // Every tween uses this component's two points, so MoveUp has to be called on the car
        // being chosen.
        foreach (var item in CarList)
        {
            if (gameObject.name == item.name)
            {
                item.transform.DOMove(TopPoint.position, 1);
            }
            else
            {
                item.transform.DOMove(FootPoint.position, 1);
            }
        }
        // Runs after Index and Name are assigned, so the save call comes after the new values are
        // in place.
        CurrentLocalData.instance.SetData();

    }

    public void ChangeTexture0(Toggle toggle)
    {
        // Fetching the records again means each skin change works on the latest objects, not only
        // the ones fetched in Start.
        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
         _carInfo = LocalData.instance.GetData(_index);
        ChangeEffect.SetActive(false);
        ChangeEffect.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("qie-huan-pi-fu-yin-xiao", true);
        CarMaterial.mainTexture = TextureList[0];
        CarMaterial.SetTexture("_EmissionMap", TextureList[0]);
        // Start later indexes TextureList with this stored value, not with the slot number used
        // above.
        _currentCarInfo.Color = _carInfo.Color[0];
        
        _currentCarInfo.Time = _carInfo.Time[0];
        _currentCarInfo.Beishu = _carInfo.Beishu[0];
        CurrentLocalData.instance.SetData();

        // Unlike slots 1 and 2, the hints are not cleared first, so a hint already showing stays
        // when this test fails. The test needs a zero in IsHave[0], a toggle named CarInfo, and
        // the toggle switched on.
        if (_carInfo.IsHave[0] == 0 && toggle.name.Equals("CarInfo") && toggle.isOn)
        {
            JiesuoTishi1.SetActive(true);
            JiesuoTishi2.SetActive(false);
        }

    }

    public void ChangeTexture1(Toggle toggle)
    {
        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _carInfo = LocalData.instance.GetData(_index);
        ChangeEffect.SetActive(false);
        ChangeEffect.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("qie-huan-pi-fu-yin-xiao", true);
        CarMaterial.mainTexture = TextureList[1];
        CarMaterial.SetTexture("_EmissionMap", TextureList[1]);
        _currentCarInfo.Color = _carInfo.Color[1];

        _currentCarInfo.Time = _carInfo.Time[1];
        _currentCarInfo.Beishu = _carInfo.Beishu[1];
        CurrentLocalData.instance.SetData();
        // Both hints are hidden first, so PayUI is the only prompt this slot can bring up.
        JiesuoTishi1.SetActive(false);
        JiesuoTishi2.SetActive(false);
        // The isOn check means the same handler, when called as the toggle turns off, doesn't
        // reopen PayUI.
        if (_carInfo.IsHave[1] == 0 && toggle.name.Equals("CarInfo_1") && toggle.isOn)
        {
            PayUI.SetActive(true);
            // Adding an empty string turns each value into its text form for the Text fields.
            _CarName.text = _carInfo.Name + "";
            _CarPrice.text = _carInfo.Price[1] +"";
            _CarBeishu.text = _carInfo.Beishu[1] + "";
            _CarTime.text = _carInfo.Time[1] + "";
            _CarColor.sprite = _carcolorList[1];
          
        }
    }

    public void ChangeTexture2(Toggle toggle)
    {
        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _carInfo = LocalData.instance.GetData(_index);
        ChangeEffect.SetActive(false);
        ChangeEffect.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("qie-huan-pi-fu-yin-xiao", true);
        CarMaterial.mainTexture = TextureList[2];
        CarMaterial.SetTexture("_EmissionMap", TextureList[2]);
        _currentCarInfo.Color = _carInfo.Color[2];

        _currentCarInfo.Time = _carInfo.Time[2];
        _currentCarInfo.Beishu = _carInfo.Beishu[2];
        CurrentLocalData.instance.SetData();
        JiesuoTishi1.SetActive(false);
        JiesuoTishi2.SetActive(false);
        // Mirrors slot 1, but uses index 2 and the toggle named CarInfo_2. _carcolorList[2]
        // supplies the colour swatch shown in PayUI.
        if (_carInfo.IsHave[2] == 0 && toggle.name.Equals("CarInfo_2") && toggle.isOn)
        {
            PayUI.SetActive(true);
            _CarName.text = _carInfo.Name + "";
            _CarPrice.text = _carInfo.Price[2] + "";
            _CarBeishu.text = _carInfo.Beishu[2] + "";
            _CarTime.text = _carInfo.Time[2] + "";
            _CarColor.sprite = _carcolorList[2];
        }
    }
}

/*
 * Shows the player's own time against a second recorded time from CurrentLocalData, filling the
 * display in Start and again every frame in Update. Each pass reads the two CurrentCarInfo times,
 * prints the own time with a seconds suffix, and prints the signed difference. It also arranges
 * three sliders: SliderNormal is always visible, SliderDown is added when the own time is lower,
 * and SliderUp when it is higher.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowTimeData : MonoBehaviour {
    public Slider SliderUp;//快
    public Slider SliderNormal;//一样
    public Slider SliderDown;//慢
    public Text CurrentTime;//自己最快
    public Text DifferTime;//与鬼魂的差距
    CurrentCarInfo _currentCarInfo;
    CurrentCarInfo _reallyCarInfo;
    float _currentNum;
    float _reallyNum;
    void Start () {
        Scene scene = SceneManager.GetActiveScene();
        if (scene.name.Equals("Carport")) {
            _currentCarInfo = CurrentLocalData.instance.GetData(0);
            _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        } else if (SceneManager.GetActiveScene().name.Equals("Game")) {
            _currentCarInfo = CurrentLocalData.instance.GetData(1);
            _reallyCarInfo = CurrentLocalData.instance.GetData(0);
        }

        _currentCarInfo = CurrentLocalData.instance.GetData(0);
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _currentNum = _currentCarInfo.Time;
        _reallyNum = _reallyCarInfo.Time;

        CurrentTime.text = _currentNum.ToString() + "·S";
        SliderNormal.gameObject.SetActive(true);
        SliderNormal.value = _reallyNum;
        // Equal times hide both extra sliders and show the difference as +0.
        if (_reallyNum == _currentNum)
        {
            DifferTime.text = "+" + (_currentNum - _reallyNum).ToString();
            SliderUp.gameObject.SetActive(false);
            SliderDown.gameObject.SetActive(false);
        }
        else if(_reallyNum > _currentNum)
        {
            // The negative difference carries its own minus sign, so no prefix is added; own 50
            // and other 60 gives -10.
            DifferTime.text = (_currentNum - _reallyNum).ToString();
            SliderUp.gameObject.SetActive(false);
            SliderDown.gameObject.SetActive(true);
            SliderDown.value = _currentNum;
            // Swaps the two slider values so SliderNormal shows the lower own time and SliderDown
            // the higher other time; with 50 and 60, SliderNormal ends at 50 and SliderDown at 60.
            var _temp = SliderNormal.value;
            SliderNormal.value = SliderDown.value;
            SliderDown.value = _temp;
        }
        else
        {
            // Own time is higher here, so the positive difference gets an explicit plus; own 62
            // and other 60 gives +2.
            DifferTime.text ="+"+ (_currentNum - _reallyNum).ToString();
            SliderDown.gameObject.SetActive(false);
            SliderUp.gameObject.SetActive(true);
            SliderUp.value = _currentNum;
        }
	}
    // Update is called once per frame
    void Update () {
        // Carport reads own data from index 0 and the other from index 1, Game swaps the two
        // indices, and any other scene keeps the infos already held.
        Scene scene = SceneManager.GetActiveScene();
        if (scene.name.Equals("Carport"))
        {
            _currentCarInfo = CurrentLocalData.instance.GetData(0);
            _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        }
        else if (SceneManager.GetActiveScene().name.Equals("Game"))
        {
            _currentCarInfo = CurrentLocalData.instance.GetData(1);
            _reallyCarInfo = CurrentLocalData.instance.GetData(0);
        }
        _currentNum = _currentCarInfo.Time;
        _reallyNum = _reallyCarInfo.Time;
        CurrentTime.text = _currentNum.ToString() + "·S";
        SliderNormal.gameObject.SetActive(true);
        SliderNormal.value = _reallyNum;
        if (_reallyNum == _currentNum)
        {
            DifferTime.text = "+" + (_currentNum - _reallyNum).ToString();
            SliderUp.gameObject.SetActive(false);
            SliderDown.gameObject.SetActive(false);
        }
        else if (_reallyNum > _currentNum)
        {
            DifferTime.text = (_currentNum - _reallyNum).ToString();
            SliderUp.gameObject.SetActive(false);
            SliderDown.gameObject.SetActive(true);
            SliderDown.value = _currentNum;
            var _temp = SliderNormal.value;
            SliderNormal.value = SliderDown.value;
            SliderDown.value = _temp;
        }
        else
        {
            DifferTime.text = "+" + (_currentNum - _reallyNum).ToString();
            SliderDown.gameObject.SetActive(false);
            SliderUp.gameObject.SetActive(true);
            SliderUp.value = _currentNum;
        }
    }
}

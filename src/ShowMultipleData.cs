/*
 * Compares the Beishu of one stored CurrentCarInfo entry against another, shown as text and as
 * sliders. Which of entries 0 and 1 counts as current depends on the active scene: "Carport" and
 * "Game" swap them. Start and Update run the same steps, so the display tracks the stored data
 * every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowMultipleData : MonoBehaviour
{
	public Slider SliderUp;
	public Slider SliderNormal;
	public Slider SliderDown;
	public Text CurrentBeishu;
	public Text DifferBeishu;
	//当前装备的鞋子数据
	private CurrentCarInfo _currentCarInfo;
	//真实的倍数
	private CurrentCarInfo _reallyCarInfo;
	private float _currentNum;
	private float _reallyNum;

	void Start()
	{
		// In Carport, entry 0 is current and entry 1 is the reference; in Game they swap.
		Scene s = SceneManager.GetActiveScene();
		if (s.name.Equals("Carport"))
		{
			_currentCarInfo = CurrentLocalData.instance.GetData(0);
		    _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        }
		else if (SceneManager.GetActiveScene().name.Equals("Game"))
		{
			_currentCarInfo = CurrentLocalData.instance.GetData(1);
            _reallyCarInfo = CurrentLocalData.instance.GetData(0);
        }
	    _currentNum = _currentCarInfo.Beishu;
	    _reallyNum = _reallyCarInfo.Beishu;
	    CurrentBeishu.text = "x"+_currentNum.ToString();
        SliderNormal.gameObject.SetActive(true);
	    // SliderNormal starts at the reference value, and SliderUp or SliderDown then marks how
	    // far current differs.
	    SliderNormal.value = _reallyNum;
	    //如果鞋子倍数不变
	    if (_reallyNum == _currentNum)
	    {
		    // Equal values print "+0".
		    DifferBeishu.text = "+" + (_currentNum - _reallyNum);
		    SliderUp.gameObject.SetActive(false);
		    SliderDown.gameObject.SetActive(false);
	    }
	    else if (_reallyNum > _currentNum)
	    {
		    // The difference is negative here and carries its own sign: current 2 against
		    // reference 3 gives "-1".
		    DifferBeishu.text = (_currentNum - _reallyNum).ToString();
		    SliderUp.gameObject.SetActive(false);
		    SliderDown.gameObject.SetActive(true);
		    SliderDown.value = _currentNum;
		    // The swap leaves SliderNormal at the lower current value, 2, and SliderDown at the
		    // reference, 3.
		    var temp = SliderNormal.value;
		    SliderNormal.value = SliderDown.value;
		    SliderDown.value = temp;
	    }
	    else
	    {
		    // Current exceeds the reference: current 3 against 1.5 prints "+1.5", and SliderUp
		    // shows 3 beside SliderNormal at 1.5.
		    DifferBeishu.text = "+" + (_currentNum - _reallyNum);
		    SliderDown.gameObject.SetActive(false);
		    SliderUp.gameObject.SetActive(true);
		    SliderUp.value = _currentNum;
	    }
    }

    void Update()
    {
	    // Repeats Start's steps each frame, so a change to either stored entry shows at once.
	    Scene s = SceneManager.GetActiveScene();
	    if (s.name.Equals("Carport"))
	    {
		    _currentCarInfo = CurrentLocalData.instance.GetData(0);
		    _reallyCarInfo = CurrentLocalData.instance.GetData(1);
	    }
	    else if (SceneManager.GetActiveScene().name.Equals("Game"))
	    {
		    _currentCarInfo = CurrentLocalData.instance.GetData(1);
		    _reallyCarInfo = CurrentLocalData.instance.GetData(0);
	    }

	    _currentNum = _currentCarInfo.Beishu;
	    _reallyNum = _reallyCarInfo.Beishu;
	    CurrentBeishu.text = "x" + _currentNum.ToString();
	    SliderNormal.gameObject.SetActive(true);
	    SliderNormal.value = _reallyNum;
	    //如果鞋子倍数不变
	    if (_reallyNum == _currentNum)
	    {
		    DifferBeishu.text = "+" + (_currentNum - _reallyNum);
		    SliderUp.gameObject.SetActive(false);
		    SliderDown.gameObject.SetActive(false);
	    }
	    else if (_reallyNum > _currentNum)
	    {
		    DifferBeishu.text = (_currentNum - _reallyNum).ToString();
		    SliderUp.gameObject.SetActive(false);
		    SliderDown.gameObject.SetActive(true);
		    SliderDown.value = _currentNum;
		    var temp = SliderNormal.value;
		    SliderNormal.value = SliderDown.value;
		    SliderDown.value = temp;
	    }
	    else
	    {
		    DifferBeishu.text = "+" + (_currentNum - _reallyNum);
		    SliderDown.gameObject.SetActive(false);
		    SliderUp.gameObject.SetActive(true);
		    SliderUp.value = _currentNum;
	    }
    }
}

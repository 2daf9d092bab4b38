/*
 * Shows the car held in record 1 of CurrentLocalData by activating only the CarbodyList entry at
 * its Index and deactivating the rest; an Index outside the list leaves every entry inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckNewcarbody : MonoBehaviour
{
    public List<GameObject> CarbodyList;
    public Text _NewcarName;
    private int _index;
    private CurrentCarInfo _reallyCarInfo;

    void Start()
    {
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _index = _reallyCarInfo.Index;
        Debug.LogError("====车辆读取：" + _index);
        for (int i = 0; i < CarbodyList.Count; i++)
        {
            if (i == _index)
            {
                CarbodyList[i].SetActive(true);
            }
            else
            {
                CarbodyList[i].SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Unity runs OnEnable before Start on first activation, so the first enable does this work
    /// twice. Later re-enables run only OnEnable, which also refreshes the name text, so the
    /// display follows a changed selection.
    /// </summary>
    private void OnEnable()
    {
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        _NewcarName.text = _reallyCarInfo.Name;
        _index = _reallyCarInfo.Index;
        Debug.LogError("====车辆读取：" + _index);
        for (int i = 0; i < CarbodyList.Count; i++)
        {
            if (i == _index)
            {
                CarbodyList[i].SetActive(true);
            }
            else
            {
                CarbodyList[i].SetActive(false);
            }
        }
    }
    private void Update()
    {
    }
}

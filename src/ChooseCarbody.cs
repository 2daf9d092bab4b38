/*
 * At Start, activates only the CarbodyList entry whose position equals record 1's Index and
 * deactivates the others, so the shown body follows the stored selection; it is not refreshed
 * afterward.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChooseCarbody : MonoBehaviour
{
    public List<GameObject> CarbodyList;
    private int _index;
    private CurrentCarInfo _reallyCarInfo;
    // Start is called before the first frame update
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

    // Update is called once per frame
    void Update()
    {
        
    }
}

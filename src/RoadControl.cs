/*
 * Builds the race track by chaining road segments end to start, and collects the waypoint
 * positions the cars follow. Below level 2 it uses _Start, every child of AllPaodao and _End.
 * Otherwise it hides those children and draws random segments from roadPool, with a count based on
 * the total race time. Each segment is then moved onto the last marker of the one before it, and
 * its markers become path points. Other scripts read the paths through the static instance, so the
 * getters hold data only after OnEnable has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoadControl : MonoBehaviour
{
    public static RoadControl instance;
    public GameObject AllPaodao;
    public Transform _Start;
    public Transform _End;

    //赛道顶点坐标
    private Vector3[] path;

    //赛道顶点坐标 没有数字
    private Vector3[] path1;

    //赛车坐标
    private Vector3 CarFirstPos;
    private Vector3 AICarFirstPos;

    //赛道对象
    private List<Transform> Ways = new List<Transform>();

    //赛道lsit对象
    private List<Transform> _ways = new List<Transform>();

    //赛道lsit数字坐标
    private List<Vector3> vList = new List<Vector3>();

    //赛道lsit没有数字坐标
    private List<Vector3> vList1 = new List<Vector3>();

    //带有数字坐标
    private List<Vector3> cars = new List<Vector3>();

    //不带数字坐标
    private List<Vector3> aicars = new List<Vector3>();
    public RoadPool roadPool;

    private int time = 60;
    //等级
    private int _Level = 1;

    private void OnEnable()
    {
        // Set on enable, so the most recently enabled instance wins.
        instance = this;
        _Level = PlayerPrefs.GetInt("Lv", 1);
        Debug.LogError("当前等级" + _Level);
        if (_Level < 2)
        {
            _ways.Add(_Start);
            foreach (Transform item in AllPaodao.transform)
            {
                _ways.Add(item);
            }

            _ways.Add(_End);
        }
        else
        {
            //取消全部赛道
            foreach (Transform item in AllPaodao.transform)
            {
                // The hidden fixed segments are only collected here.
                Ways.Add(item);
                item.gameObject.SetActive(false);
            }

            //总时间
            time = CurrentLocalData.instance.GetData(1).Time;

            //每一段的时间
            int everyTime = PlayerPrefs.GetInt("everyTime", 7);
            //赛道段数
            int number = (int) Mathf.Floor(((float) time - everyTime * 2) / everyTime + 0.5f);
            Debug.LogError("时间：" + time + "数量：" + number + "每一段的时间：" + everyTime);
            //限制上下坡次数
            int maxUpPieces = 1;
            //上下坡次数
            int upPieceCount = 0;
            _ways.Add(_Start);
            // Example: time 60 and everyTime 7 give floor((60-14)/7+0.5) = floor(7.07) = 7
            // segments.
            for (int i = 0; i < number; i++)
            {
                Road road = roadPool.RangeRoad();
                //如果第一个出现上下坡
                if (i == 0 && road.name.StartsWith("Up"))
                {
                    Debug.LogError("第一段出现上下坡！！！！！！！！！");
                    // An "Up" piece is not allowed first, so it goes back to the pool and i--
                    // retries the same slot.
                    road.restore();
                    i--;
                }//如果出现上下坡
                else
                {
                    if (i != 0 && road.name.StartsWith("Up"))
                    {
                        upPieceCount++;
                        // At most maxUpPieces "Up" pieces are accepted after the first slot.
                        if (upPieceCount > maxUpPieces)
                        {
                            Debug.LogError("上下坡出现次数超出限制范围！！！！！！！！");
                            road.restore();
                            i--;
                            continue;
                        }

                        // Up pieces are only accepted where i%10 is 5 to 9: i=3 is rejected, i=6
                        // accepted. The count is lowered because this piece was not kept.
                        if (i % 10 < 5)
                        {
                            Debug.LogError("上下坡出现位置超出限制范围！！！！！！！！");
                            upPieceCount--;
                            road.restore();
                            i--;
                            continue;
                        }
                    }

                    _ways.Add(road.transform);
                }
            }

            _ways.Add(_End);
        }

        //上面添加道 决定长度 下面添加带有数字坐标的道的下标点
        for (int i = 0; i < _ways.Count; i++)
        {
            List<Transform> temps = new List<Transform>(); //所有的赛道
            List<Transform> tempss = new List<Transform>(); //赛道中的路标
            foreach (Transform item in _ways[i].transform)
            {
                temps.Add(item);
            }

            // Each segment needs at least two children; the second holds the waypoint markers in
            // order.
            foreach (Transform item in temps[1].transform)
            {
                tempss.Add(item);
            }

            // The last marker is the joint where the next segment attaches.
            Transform ts = tempss[tempss.Count - 1];
            if (i + 1 < _ways.Count)
            {
                // The next segment moves before the next loop pass reads its markers, so its
                // points come out in their final position. The joint marker is dropped from the
                // path. The final segment has no next, so it keeps its joint marker.
                _ways[i + 1].position = ts.position;
                _ways[i + 1].rotation = ts.rotation;
                tempss.RemoveAt(tempss.Count - 1);
            }

            for (int j = 0; j < tempss.Count; j++)
            {
                Vector3 v;
                v = tempss[j].position;
                // Each point is lifted 0.02 on y.
                v = new Vector3(v.x, v.y + 0.02f, v.z);
                vList.Add(v - Vector3.zero);
                cars.Add(v);
            }
        }

        // The full path holds every marker of every segment in track order.
        path = vList.ToArray();
        for (int i = 0; i < cars.Count; i++)
        {
            // The AI path skips the first 15 points.
            if (i >= 15)
            {
                aicars.Add(cars[i]);
                vList1.Add(cars[i] - Vector3.zero);
            }
        }

        path1 = vList1.ToArray();

        CarFirstPos = cars[0];
        // There must be more than 15 points in total, or aicars is empty and indexing it throws.
        AICarFirstPos = aicars[0];
    }

    // Start is called before the first frame update
    private void Start()
    {
    }

    public Vector3[] GetVector3s()
    {
        return path;
    }

    public Vector3[] GetVectors()
    {
        return path1;
    }

    public List<Vector3> GetAIcars()
    {
        return aicars;
    }

    public Vector3 GetCarFirstPos()
    {
        return CarFirstPos;
    }

    public Vector3 GetAICarFirstPos()
    {
        return AICarFirstPos;
    }
}

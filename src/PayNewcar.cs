/*
 * Shows the price of the chosen car colour and, on Pay, buys it with diamonds. OnEnable reads the
 * diamond balance from PlayerPrefs, the chosen colour index and car index from CurrentLocalData
 * entry 0, and the car record from LocalData, then copies that variant's values into the inspector
 * fields. Pay either deducts the price and marks the variant owned, or shows the failure panel.
 * Both outcomes then save LocalData.
 */
using UnityEngine;
using UnityEngine.UI;

public class PayNewcar : MonoBehaviour
{
    //购买界面
    public GameObject _payUI;
    //购买成功界面
    public GameObject _paySuccess;
    //购买失败界面
    public GameObject _payFail;

    //购买成功车库界面
    public GameObject _ChangeEffect;

    /// <summary>
    /// Refreshed only by a successful purchase.
    /// </summary>
    public Text _diamondText;

    //名字
    [Header("名字")]
    public string _Name;
    //颜色
    [Header("颜色")]
    public int _Color;
    //倍数
    [Header("倍数")]
    public int _Beishu;
    //时间
    [Header("时间")]
    public int _Time;
    //价格
    [Header("价格")]
    public int _Price;
    //选中了哪一个按钮
    private int _choice;
    //选中的车信息
    private CarInfo _payCar;
    //钻石数 测试10
    private int _money = 10;

    private void Start()
    {
    }

    //生成时
    private void OnEnable()
    {
        //获取钻石数值
        _money = PlayerPrefs.GetInt("Diamond", 0);
        //本地数据 列表0是 车身颜色信息
        _choice = CurrentLocalData.instance.GetData(0).Color;
        //本地数据 列表车信息 Index当前车下标
        _payCar = LocalData.instance.GetData(CurrentLocalData.instance.GetData(0).Index);

        //给值 名字
        _Name = _payCar.Name;
        //颜色
        _Color = _payCar.Color[_choice];
        //倍数
        _Beishu = _payCar.Beishu[_choice];
        //时间
        _Time = _payCar.Time[_choice];
        //价格
        _Price = _payCar.Price[_choice];
        // Both result panels start hidden, so only the purchase screen shows when it opens.
        _paySuccess.SetActive(false);
        _payFail.SetActive(false);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Example: a balance of 10 and a price of 8 store 2 as "Diamond" and mark the variant owned.
    /// </summary>
    public void Pay()
    {
        //如果钻石大于等于价格
        if (_money >= _Price)
        {
            //如果本地是1 等于已经拥有 不会在购买
            if (_payCar.IsHave[_choice] == 1)
            {
                // An owned variant returns before any deduction and before LocalData.SetData, so
                // nothing is saved.
                Debug.LogError("已拥有。。。。。。");
                return;
            }

            //扣钱
            _money -= _Price;
            //本地存储
            PlayerPrefs.SetInt("Diamond", _money);
            // Shows the value read back from PlayerPrefs, not the local field.
            _diamondText.text = PlayerPrefs.GetInt("Diamond", 0).ToString();
            //本地等于1 代表用户通过钻石已经购买这个
            _payCar.IsHave[_choice] = 1;
            //购买成功界面先关后开
            _paySuccess.SetActive(false);
            // Turning the panel off and on makes its OnEnable run again even if it was already
            // active.
            _paySuccess.SetActive(true);
            //购买成功界面3D模型更换
            _ChangeEffect.SetActive(false);
            // The same off/on toggle restarts the garage effect object.
            _ChangeEffect.SetActive(true);
            //购买失败界面  关闭
            _payFail.SetActive(false);
            //购买界面  关闭 显示模型界面
            _payUI.SetActive(false);
        }
        else
        {
            // The failure panel is also toggled off and on so it restarts each time.
            Debug.LogError("钻石不足。。。。。。。。。。");
            //购买成功界面
            _paySuccess.SetActive(false);
            //失败界面
            _payFail.SetActive(false);
            //失败界面 显示
            _payFail.SetActive(true);
            //购买界面
            _payUI.SetActive(false);
        }

        //保存本地数值
        LocalData.instance.SetData();
    }
}

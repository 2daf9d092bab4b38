/*
 * Sends a login request to the endpoint in the url field when the scene starts and passes the
 * reply to a callback. Login wraps the device, avatar and nickname fields in a "data" object,
 * serializes it with LitJson and runs Send as a coroutine. Send posts the JSON and, on HTTP 200,
 * hands the response text to the receiver, here LoginReceiver, which reads the fields under
 * "data".
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
/// <summary>
/// Body of the login request; JsonMapper turns each public field into a JSON property of the same
/// name.
/// </summary>
public class LoginJson
{
    public int rpc;
    public string deviceID;
    public string avatarID;
    public string nickName;
}
public class Net : MonoBehaviour
{
    public static Net _Instance;
    [Header("设备ID")]
    public string deviceID = "-1";
    [Header("头像ID")]
    public string avatarID = "-1";
    [Header("用户ID")]
    public string nickName = "-1";
    public string url = "https://api.ranks.example/ranks/";
    public delegate void WebRequestBack(string ssid);
    WebRequestBack onReceiver;
    void Awake()
    {
        _Instance = this;

    }
    void OnEnable()
    {
    }
    void Start()
    {
        Login();
    }
    /// <summary>
    /// Only status 200 reaches the receiver; any other status, including a request that got no
    /// response, just logs an error.
    /// </summary>
    public IEnumerator Send(string dic, WebRequestBack receiver)
    {
        this.onReceiver = receiver;
        UnityWebRequest request = new UnityWebRequest(url, "POST");
        byte[] bytes = Encoding.Default.GetBytes(dic);
        request.uploadHandler = new UploadHandlerRaw(bytes);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");
        request.SetRequestHeader("CLEARANCE", "YOUR_CLEARANCE_TOKEN");
        yield return request.SendWebRequest();
        if (request.responseCode == 200)
        {
            string value = request.downloadHandler.text;
            if (onReceiver != null)
            {
                onReceiver(value);
            }
        }
        else
        {

            Debug.LogError("错误..");
        }
    }
    /// <summary>
    /// 登录
    /// </summary>
    public void Login()
    {
        LoginJson dic = new LoginJson();
        dic.rpc = (int)RPC.Login;
        dic.deviceID = deviceID;
        dic.avatarID = avatarID;
        dic.nickName = nickName;
        // Example body with the default field values: {"data":{"rpc":<RPC.Login
        // value>,"deviceID":"-1","avatarID":"-1","nickName":"-1"}}.
        Dictionary<string, LoginJson> data = new Dictionary<string, LoginJson>();
        data.Add("data", dic);
        string sending = JsonMapper.ToJson(data);
        StartCoroutine(Send(sending, LoginReceiver));
    }
    public void LoginReceiver(string str)
    {
        JsonData s = JsonMapper.ToObject(str);
        JsonData json = s["data"].ToString();
        if (json != null)
        {
            JsonData avatarID = s["data"]["avatarID"];
            JsonData deviceID = s["data"]["deviceID"];
            JsonData nickName = s["data"]["nickName"];
            JsonData score = s["data"]["score"];
            JsonData rankIndex = s["data"]["rankIndex"];
        }
    }
}

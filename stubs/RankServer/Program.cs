// Stand-in for the game's rank server: records players by deviceID on a login (rpc 101) and answers with their rank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

public class RankRecord
{
    public string avatarID;
    public string deviceID;
    public string nickName;
    public int score;
    public int rankIndex;
}

public class RankServer
{
    readonly Dictionary<string, RankRecord> m_records = new Dictionary<string, RankRecord>();
    HttpListener m_listener;

    /// <summary>The address served, http://127.0.0.1:PORT/ranks/.</summary>
    public string Url { get; private set; }

    /// <summary>Serves http://127.0.0.1:PORT/ranks/ until Stop; port 0 takes a free one.</summary>
    public void Start(int port)
    {
        if (port == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Url = "http://127.0.0.1:" + port + "/ranks/";
        m_listener = new HttpListener();
        m_listener.Prefixes.Add(Url);
        m_listener.Start();
        new Thread(Serve) { IsBackground = true }.Start(m_listener);
    }

    public void Stop()
    {
        m_listener.Close();
    }

    /// <summary>A copy of every player's record.</summary>
    public List<RankRecord> Records()
    {
        lock (m_records)
        {
            List<RankRecord> copy = new List<RankRecord>();
            foreach (RankRecord record in m_records.Values)
            {
                copy.Add(new RankRecord { avatarID = record.avatarID, deviceID = record.deviceID, nickName = record.nickName, score = record.score });
            }
            return copy;
        }
    }

    void Serve(object listener)
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = ((HttpListener)listener).GetContext();
            }
            catch (Exception)
            {
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            RankRecord answer = context.Request.HttpMethod == "POST" ? Login(body) : null;
            byte[] bytes = answer == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonMapper.ToJson(new Dictionary<string, RankRecord> { { "data", answer } }));
            context.Response.StatusCode = answer == null ? 400 : 200;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + context.Response.StatusCode + " " + body);
        }
    }

    /// <summary>Records the player of a login body and gives its record with its rank, or null for any other body.</summary>
    RankRecord Login(string body)
    {
        JsonData data;
        try
        {
            data = JsonMapper.ToObject(body)["data"];
            if (!data.IsObject || !data["rpc"].IsInt || (int)data["rpc"] != 101 || data["deviceID"] == null)
            {
                return null;
            }
        }
        catch (Exception)
        {
            return null;
        }
        string deviceID = data["deviceID"].ToString();
        lock (m_records)
        {
            RankRecord record;
            if (!m_records.TryGetValue(deviceID, out record))
            {
                record = new RankRecord { deviceID = deviceID };
                m_records.Add(deviceID, record);
            }
            record.avatarID = Text(data, "avatarID");
            record.nickName = Text(data, "nickName");
            int higher = 0;
            foreach (RankRecord other in m_records.Values)
            {
                if (other.score > record.score)
                {
                    higher++;
                }
            }
            return new RankRecord { avatarID = record.avatarID, deviceID = deviceID, nickName = record.nickName, score = record.score, rankIndex = 1 + higher };
        }
    }

    static string Text(JsonData data, string key)
    {
        return data.ContainsKey(key) && data[key] != null ? data[key].ToString() : null;
    }
}

static class Program
{
    static int Main(string[] args)
    {
        int port;
        if (args.Length != 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: RankServer PORT");
            return 2;
        }
        RankServer server = new RankServer();
        server.Start(port);
        Console.WriteLine("serving " + server.Url);
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }
}

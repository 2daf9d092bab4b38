/*
 * Checks that booting the game logs the player in at a rank server and that a repeated login from
 * the same device leaves one server record. Without a URL the client keeps Host.DefaultRankUrl and
 * logs the error line; with a local RankServer it stores the device's record. The try and finally
 * blocks stop each server even when an assertion fails.
 */
using System.Collections.Generic;
using Xunit;

public class RankTests
{
    [Fact]
    public void BootLogsThePlayerInAtTheRankServer()
    {
        Engine.Start(null);
        Assert.Equal(Host.DefaultRankUrl, Net._Instance.url);
        Assert.Contains("Error: 错误..", Host.Log);

        RankServer server = new RankServer();
        server.Start(0);
        try
        {
            Engine.Start(server.Url);

            List<RankRecord> records = server.Records();
            Assert.Equal(new[] { "-1" }, records.ConvertAll(r => r.deviceID));
            Assert.Equal(Net._Instance.deviceID, records[0].deviceID);
            Assert.DoesNotContain(Host.Log, line => line == "Error: 错误.." || line.StartsWith("Exception"));
        }
        finally
        {
            server.Stop();
        }
    }

    [Fact]
    public void ASecondLoginOfTheSameDeviceKeepsOneRecord()
    {
        RankServer server = new RankServer();
        server.Start(0);
        try
        {
            Engine.Start(server.Url);
            Net._Instance.nickName = "车手";
            // A second login with a new nick name updates the one record instead of adding
            // another; the two frames let the request finish.
            Net._Instance.Login();
            Host.Frames(2);

            RankRecord record = Assert.Single(server.Records());
            Assert.Equal("-1", record.deviceID);
            Assert.Equal("车手", record.nickName);
            Assert.DoesNotContain(Host.Log, line => line == "Error: 错误.." || line.StartsWith("Exception"));
        }
        finally
        {
            server.Stop();
        }
    }
}

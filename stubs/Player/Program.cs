// Stand-in for the Unity player's executable: starts Boot and reads commands from standard input.
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "Player");
        string rankUrl = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data")
            {
                dataDir = args[i + 1];
            }
            else if (args[i] == "--rank-url")
            {
                rankUrl = args[i + 1];
            }
            else
            {
                Console.Error.WriteLine("usage: Player [--data DIR] [--rank-url URL]");
                return 2;
            }
        }
        Host.Start(dataDir, rankUrl);
        string line;
        while (!UnityEngine.Player.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string output = Host.Execute(line);
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
        Host.Stop();
        return 0;
    }
}

// The host's part: it plays Unity's player for the game's own classes. It makes the scene's
// objects (the game's start, GameMain, and the GM panel, PlayZone), runs frames at the player's
// pace, and reads commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Linq;
using SolraViaEngine.GameFramework;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        FrameRunner.FrameMilliseconds = 20;
        new GameObject("GameMain").AddComponent<GameMain>();
        new GameObject("PlayZone").AddComponent<PlayZone>();
        FrameRunner.RunFrames(25);

        string line;
        while (!FrameRunner.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            try
            {
                Run(line.Trim());
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is IndexOutOfRangeException)
            {
                Console.WriteLine("Bad command: " + ex.Message);
            }
        }
        if (FrameRunner.QuitRequested)
            Console.WriteLine("The game quit.");
        return 0;
    }

    private static void Run(string line)
    {
        string[] words = line.Split(' ');
        string rest = line.Substring(words[0].Length).Trim();
        int n;
        switch (words[0])
        {
            case "frames":
                FrameRunner.RunFrames(int.Parse(words[1]));
                break;
            case "key":
                FrameRunner.PressKey(Enum.Parse<KeyCode>(words[1], true), words.Length > 2 ? float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture) : 0);
                break;
            case "click":
                // A last word that is a number is N, unless the whole text names a control of the last frame.
                if (words.Length > 2 && int.TryParse(words[words.Length - 1], out n) && !FrameRunner.LastFrame.Any(c => c.Text == rest || c.Kind == "Toggle" && c.Text.Substring(4) == rest))
                    FrameRunner.QueueClick(rest.Substring(0, rest.LastIndexOf(' ')), n);
                else
                    FrameRunner.QueueClick(rest);
                break;
            case "type":
                FrameRunner.QueueType(int.Parse(words[1]), rest.Substring(words[1].Length).TrimStart());
                break;
            case "show":
                foreach (DrawnControl control in FrameRunner.LastFrame)
                    Console.WriteLine(control);
                if (GUIUtility.systemCopyBuffer.Length > 0)
                    Console.WriteLine("clipboard: " + GUIUtility.systemCopyBuffer.Replace("\r\n", "\\n"));
                break;
            default:
                Console.WriteLine("Commands: frames N | key NAME [SECONDS] | click TEXT [N] | type N TEXT | show");
                break;
        }
    }
}

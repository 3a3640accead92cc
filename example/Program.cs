// Does Unity's part for the game: builds its scenes, runs its frames and feeds Rewired the controllers,
// one command a line from standard input, until its end or QuitGame.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Rewired;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static bool quit;

    public static void Main()
    {
        // Scenes.Register has to run before the first load: LoadScene only builds names found in
        // SceneManager.scenes, and for any other name it logs to standard error and returns.
        Scenes.Register();
        // The flag is read only between commands, so a command whose frames call Application.Quit
        // still runs all of its frames.
        Application.quitting += () => quit = true;
        // The first load happens outside a frame, so LoadScene builds the menu at once; Run(1)
        // then gives its behaviours their Awake and Start.
        Execute("load MainMenu", Console.Out);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Execute(line, Console.Out);
    }

    public static void Execute(string line, TextWriter output)
    {
        // With RemoveEmptyEntries, runs of spaces count as one separator. A blank line gives no
        // words, matches no branch and prints nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        // This is true only for three-word commands whose third word parses in the invariant
        // culture, e.g. "0 Move -1" gives -1. On a failed parse, number stays 0.
        bool numbered = words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        // Any integer id gets a player, because GetPlayer makes one on first use.
        var player = words.Length > 1 && int.TryParse(words[0], out int id) ? ReInput.players.GetPlayer(id) : null;
        // The axis keeps its value until set again, so "0 Move 1" moves every later frame until "0
        // Move 0".
        if (player != null && words[1] == "Move" && numbered)
            player.SetAxis("Move", number);
        else if (player != null && (words[1] == "Interact" || words[1] == "Cancel") && (numbered || words.Length == 2))
        {
            // SetButton dates the press to the next frame, so GetButtonDown is true in the first
            // frame that Run runs.
            player.SetButton(words[1], true);
            // The button is held for at least one frame so that the press is seen. "1 Interact"
            // gives Frames(0) = 0 and is raised to 1; "1 Interact 0.1" gives 0.1 / 0.02 = 5
            // frames. The release shows only in the frame after these.
            Run(Math.Max(1, Frames(number)));
            player.SetButton(words[1], false);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            Run(Frames(number));
        else if (words.Length == 2 && words[0] == "click" && Button(words[1]) is Action click)
        {
            // The call runs outside a frame, so a scene it loads is built at once; the frame that
            // follows starts that scene's behaviours.
            click();
            Run(1);
        }
        else if (words.Length == 2 && words[0] == "load")
        {
            // For a name that isn't registered, the current scene stays and the frame still runs.
            SceneManager.LoadScene(words[1]);
            Run(1);
        }
        else if (words.Length == 3 && words[0] == "type" && (words[1] == "digits" || words[1] == "phone"))
            output.WriteLine(Type(words[1] == "digits" ? new TMP_DigitValidator() : new TMP_PhoneNumberValidator(), words[2]));
        else if (line.Trim() == "show")
            Show(output);
        else if (words.Length > 0)
            output.WriteLine("unknown command: " + line);
    }

    /// <summary>
    /// The time is divided by the fixed 0.02 s frame and rounded, e.g. 1.5 s gives 75 frames.
    /// </summary>
    static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
            PlayerLoop.RunFrame();
    }

    /// <summary>The UI button that calls this public method of the scene's MainMenu, if there is one.</summary>
    static Action Button(string method)
    {
        // The first MainMenu is taken in creation order, whether or not its object is active.
        var menu = PlayerLoop.sceneObjects.Select(o => o.GetComponent<MainMenu>()).FirstOrDefault(m => m != null);
        // Type.GetMethod with this overload finds only public methods that take no parameters.
        var call = typeof(MainMenu).GetMethod(method, System.Type.EmptyTypes);
        // The DeclaringType check refuses methods declared higher up. "ToString", for example, is
        // declared on UnityEngine.Object and gives null. Any return value of the called method is
        // dropped.
        return menu == null || call == null || call.DeclaringType != typeof(MainMenu) ? null : () => call.Invoke(menu, null);
    }

    /// <summary>Types each key as TextMesh Pro's input field does: the field shows the text that Validate hands back, and a returned char 0 refuses the key.</summary>
    static string Type(TMP_InputValidator validator, string keys)
    {
        // Each command starts from empty text with the caret at 0.
        string text = "";
        int pos = 0;
        foreach (char key in keys)
        {
            // Validate works on copies, so a refused key leaves the text and caret as they were,
            // even if Validate changed them before returning 0.
            string edited = text;
            int caret = pos;
            if (validator.Validate(ref edited, ref caret, key) != 0)
            {
                text = edited;
                pos = caret;
            }
        }
        return text;
    }

    static void Show(TextWriter output)
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // Objects are listed in creation order. An inactive parent hides all of its children.
        foreach (var shown in PlayerLoop.sceneObjects.Where(o => o.activeInHierarchy))
        {
            // The text comes from the first of Text, TextMeshPro and TextMesh that is present with
            // non-null text.
            string text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TextMeshPro>()?.text ?? shown.GetComponent<TextMesh>()?.text;
            // Positions are world positions, printed with two decimals.
            output.WriteLine(shown.name + " " + shown.transform.position + " scale " + shown.transform.localScale + (text == null ? "" : " \"" + text + "\""));
        }
    }
}

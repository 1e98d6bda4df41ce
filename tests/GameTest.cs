/*
 * Builds every test on a freshly started player at Home and drives it through text commands. The
 * constructor points PLAYERPREFS_FILE at a new temp file, resets the host, clears the prefs and
 * starts the player, in that order; Dispose deletes the file. Do, Load and Type act on the player,
 * while Field, Shown, Text, Scene and Count read results back.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Each test starts the player at Home with cleared PlayerPrefs in a file of its own.</summary>
public abstract class GameTest : IDisposable
{
    static readonly string[] KeyMethods = { "ButtonZeroClick", "ButtonOneClick", "ButtonTwoClick", "ButtonThreeClick", "ButtonFourClick", "ButtonFiveClick", "ButtonSixClick", "ButtonSevenClick", "ButtonEightClick", "ButtonNineClick" };
    protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "keypad-test-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
        Host.Log = line => { };
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Player.Start();
    }

    public void Dispose()
    {
        File.Delete(PrefsFile);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Player.Execute(command);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // LoadScene only records a pending scene index, so the zero-second wait is what lets the
        // switch happen.
        Do("wait 0");
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static T Field<T>(string name) where T : UnityEngine.Object
    {
        return (T)Player.Field(name);
    }

    protected static GameObject Named(string name)
    {
        // Single throws unless exactly one object carries the name.
        return Host.Objects.Single(go => go.name == name);
    }

    protected static bool Shown(string name)
    {
        UnityEngine.Object o = Player.Field(name);
        // A field may hold a GameObject or a Component; either way the object's own activeSelf is
        // read.
        return (o as GameObject ?? ((Component)o).gameObject).activeSelf;
    }

    protected static string Text(string name)
    {
        UnityEngine.Object o = Player.Field(name);
        return o is InputField ? ((InputField)o).text : ((Text)o).text;
    }

    protected static int Count(string hostEvent)
    {
        return Host.Events.Count(e => e == hostEvent);
    }

    /// <summary>Labels the keys with the answer's symbols, as the scene does, and presses them in order.</summary>
    protected static void Type(string answer)
    {
        string symbols = new string(answer.Distinct().ToArray());
        // Distinct keeps first-appearance order, so "4967" labels btn1 to btn4 with 4, 9, 6, 7 and
        // then presses ButtonOneClick to ButtonFourClick; a tenth distinct symbol would land on
        // btn0 and ButtonZeroClick.
        for (int i = 0; i < symbols.Length; i++) Do("set btn" + (i + 1) % 10 + "_text " + symbols[i]);
        foreach (char c in answer) Do(KeyMethods[(symbols.IndexOf(c) + 1) % 10]);
    }
}

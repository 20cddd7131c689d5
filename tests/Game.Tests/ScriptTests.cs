/*
 * Each test attaches one script to a new GameObject, steps the engine for a fixed time, and then
 * checks positions, scales, colours, files or menu visibility. The tests begin from Engine.Reset
 * or from a new Play. Time passes only through seconds, which runs 30 frames per simulated second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts that the scene does not hold, each on an object of its own.
public class ScriptTests
{
    /// <summary>
    /// The frame count is rounded up, so 0.1 seconds gives 3 frames and 2.5 seconds gives 75.
    /// </summary>
    static void seconds(float s)
    {
        for (int i = 0; i < Mathf.CeilToInt(s * 30f); i++) Engine.Frame();
    }

    [Fact]
    public void GenerateQuadsWritesEveryFormOnceAndKeepsAnExistingFile()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string before = Directory.GetCurrentDirectory();
        // The generator writes test.txt relative to the current directory, which is process-wide
        // and is therefore restored in the finally block.
        Directory.SetCurrentDirectory(folder);
        try
        {
            Engine.Reset();
            new GameObject("Generator").AddComponent<GenerateQuads>();
            seconds(0.1f);
            string[] lines = File.ReadAllLines("test.txt");
            // C(9,1)+C(9,2)+C(9,3)+C(9,4)+C(9,5) = 9+36+84+126+126 = 381, so every nine-cell form
            // with one to five filled cells must appear exactly once.
            Assert.Equal(381, lines.Distinct().Count());
            Assert.All(lines, l => Assert.Matches(@"^\{([01],){8}[01]\},$", l));
            Assert.All(lines, l => Assert.InRange(l.Count(ch => ch == '1'), 1, 5));

            // A second generator started over an existing file must leave its content untouched.
            File.WriteAllText("test.txt", "kept");
            new GameObject("Generator").AddComponent<GenerateQuads>();
            seconds(0.1f);
            Assert.Equal("kept", File.ReadAllText("test.txt"));
        }
        finally
        {
            Directory.SetCurrentDirectory(before);
        }
    }

    [Fact]
    public void SetStateShowsTheMenuItIsGiven()
    {
        MenuController menus = new Play().host.menuController;
        GameObject[] all = { menus.MainMenu, menus.LevelMenu, menus.ResultMenu };
        var states = new[] { MenuController.Menues.StartMenu, MenuController.Menues.LevelMenu, MenuController.Menues.ResultMenu };
        for (int i = 0; i < 3; i++)
        {
            menus.setState(states[i]);
            // Exactly the i-th menu is active and the other two are hidden.
            Assert.Equal(new[] { i == 0, i == 1, i == 2 }, all.Select(m => m.activeSelf));
        }
        // RushGame has no menu object of its own, so all three menus must be hidden.
        menus.setState(MenuController.Menues.RushGame);
        Assert.All(all, m => Assert.False(m.activeSelf));
    }

    [Fact]
    public void BravarixTweensMovesBackAndForth()
    {
        Engine.Reset();
        BravarixTweens mover = new GameObject("Mover").AddComponent<BravarixTweens>();
        mover.finishPos = new Vector3(100f, 0f, 0f);
        // The mover sits near finishPos after 2 seconds, is halfway back one second later, and is
        // near the origin after another second.
        seconds(2f);
        Assert.InRange(mover.transform.position.x, 95f, 100f);
        seconds(1f);
        Assert.InRange(mover.transform.position.x, 45f, 55f);
        seconds(1f);
        Assert.InRange(mover.transform.position.x, 0f, 5f);
    }

    [Fact]
    public void MainBarAnimationShrinksItsBarOverTenSeconds()
    {
        Engine.Reset();
        GameObject bar = new GameObject("Bar");
        bar.transform.localScale = new Vector3(1f, 2f, 1f);
        MainBarAnimation animation = new GameObject("Animation").AddComponent<MainBarAnimation>();
        animation.targetObject = bar;
        seconds(0.1f);
        animation.startTimer();
        seconds(2.5f);
        // After 2.5 of the 10 seconds, x is 1 - 2.5/10 = 0.75, checked to two decimal places,
        // while y keeps its value of 2.
        Assert.Equal(0.75f, bar.transform.localScale.x, 2);
        Assert.Equal(2f, bar.transform.localScale.y);
        seconds(8f);
        // At 10.5 seconds after startTimer, the bar has shrunk to nearly zero width.
        Assert.InRange(bar.transform.localScale.x, 0f, 0.01f);
    }

    [Fact]
    public void ValueToTweenTestTakesItsColourThereAndBackOnAClick()
    {
        Engine.Reset();
        GameObject cameraObject = new GameObject("Main Camera");
        // The camera is tagged MainCamera and placed at z = -10, facing the box at the origin, so
        // the click has a camera to cast from.
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0f, 0f, -10f);
        cameraObject.AddComponent<Camera>();
        GameObject box = new GameObject("Box");
        box.AddComponent<MeshRenderer>();
        box.AddComponent<BoxCollider>();
        ValueToTweenTest tween = box.AddComponent<ValueToTweenTest>();
        tween.fromColor = Color.black;
        tween.toColor = Color.white;
        seconds(0.1f);
        Input.mousePosition = new Vector3(540f, 960f, 0f);
        Input.mouseDown = true;
        Material material = box.GetComponent<MeshRenderer>().material;
        // The green channel is near white after 5 seconds, near black after 10, and exactly black
        // after 15, so the colour settles on its starting value.
        seconds(5f);
        Assert.InRange(material.color.g, 0.98f, 1f);
        seconds(5f);
        Assert.InRange(material.color.g, 0f, 0.02f);
        seconds(5f);
        Assert.Equal(Color.black, material.color);
    }

    [Fact]
    public void AFadeStartedByAFadesCallbackKeepsItsOwnCallback()
    {
        AlphaTrasperacyOnGui fade = new Play().game.trQuadUi;
        bool faded = false;
        // The inner FadeOut is started from inside FadeIn's callback, and its own callback must
        // still run within 1.5 seconds, which is 45 frames.
        fade.FadeIn(() => fade.FadeOut(() => faded = true));
        seconds(1.5f);
        Assert.True(faded);
    }

    [Fact]
    public void IsCombinesOnlyForFormsThatDifferInEveryCell()
    {
        int[] form = { 1, 0, 0, 1, 1, 0, 0, 0, 1 };
        Assert.True(DrawFigure.isCombines(form, new[] { 0, 1, 1, 0, 0, 1, 1, 1, 0 }));
        // Sharing a single filled cell, here the last one, is enough to make two forms not
        // combine.
        Assert.False(DrawFigure.isCombines(form, new[] { 0, 1, 1, 0, 0, 1, 1, 1, 1 }));
        Assert.False(DrawFigure.isCombines(form, form));
    }
}

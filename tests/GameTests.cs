/*
 * Drives the game through GameScene as the console host does, each test building a fresh scene and
 * checking what its commands print and how they change the board, camera and sounds. Console
 * output goes into one StringWriter from the constructor on, and Logged cuts out just the part one
 * action wrote, so the checks read the game's Debug.Log lines. GameScene clears the static list of
 * scene objects when it is built, which is why a new scene per test starts clean but the tests
 * cannot run side by side.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through the example's scene, as the console host does. The scene is shared, so
/// these tests stay in one class, which xunit runs one test at a time.
/// </summary>
public class GameTests
{
    readonly StringWriter log = new StringWriter();
    readonly GameScene scene;

    public GameTests()
    {
        // Set before the scene is built so that the lines written while its components start are
        // in the log too.
        Console.SetOut(log);
        scene = new GameScene();
    }

    GameboardHolder Board => scene.mainGame.GetComponent<GameboardHolder>();

    string Logged(Action action)
    {
        // The log's length before the action marks where the action's own text begins; if 40
        // characters were logged and the action writes "x\n", Substring(40) returns just "x\n".
        int from = log.GetStringBuilder().Length;
        action();
        return log.ToString().Substring(from);
    }

    string Play(params string[] commands) => Logged(() => Array.ForEach(commands, scene.Command));

    static IEnumerable<GameObject> Named(string name) => GameObject.sceneObjects.Where(o => o.name == name);

    static List<BrixController> Bricks() =>
        GameObject.sceneObjects.Select(o => o.GetComponent<BrixController>()).Where(b => b != null).ToList();

    [Fact]
    public void GameStartPlaysTheMusicLooping()
    {
        AudioSource source = scene.mainGame.audioSource;
        Assert.Equal("music", source.clip.name);
        Assert.True(source.loop);
        Assert.Equal(0.3f, source.volume);
        Assert.Contains("[sound] plays music", log.ToString());
    }

    [Fact]
    public void StartCubeHidesItselfAndDrawsLevelZeroWithItsTarget()
    {
        Play("start");
        Assert.False(scene.startCube.gameObject.activeSelf);
        Assert.Equal(25, Named("holder").Count());
        Assert.Equal(24, Bricks().Count);
        foreach (BrixController brick in Bricks())
        {
            // Each brick's colour follows its column, G, Y, R, B, W from column 0, and its x is
            // the column less 2.5, so column 0 sits at -2.5.
            Assert.Equal("GYRBW"[brick.GetGridPosX()], brick.GetComponent<Renderer>().material.name[0]);
            Assert.Equal(brick.GetGridPosX() - 2.5f, brick.transform.position.x);
        }
        Assert.Null(Board.newGameBoard[0][4]);
        Assert.Equal(25, Named("solution holder").Count());
        var target = Named("solution brick").Select(o => o.GetComponent<Renderer>().material.name[0]).OrderBy(c => c);
        Assert.Equal("BBBBBGGGGGRRRRRWWWWYYYYY", string.Concat(target));
        Assert.Contains("Nothing to click there", Play("start"));
    }

    [Fact]
    public void BrickBesideTheEmptyCellSlidesIntoItAndAnyOtherIsRefused()
    {
        Play("start");
        GameObject brick = Board.newGameBoard[0][3];
        string moved = Play("click 1 4");
        Assert.Same(brick, Board.newGameBoard[0][4]);
        Assert.Null(Board.newGameBoard[0][3]);
        Assert.Equal((1.5f, -2f), (brick.transform.position.x, brick.transform.position.z));
        Assert.Contains("[sound] plays move once", moved);

        GameObject stays = Board.newGameBoard[2][2];
        // Row 2 column 2 does not touch the empty cell, now at row 0 column 3, so it stays put.
        string refused = Play("click 3 3");
        Assert.Same(stays, Board.newGameBoard[2][2]);
        Assert.Equal((-0.5f, 0f), (stays.transform.position.x, stays.transform.position.z));
        Assert.Contains("Invalid Move", refused);
        Assert.Contains("[sound] plays invalid once", refused);
    }

    [Fact]
    public void BoardMatchingTheTargetIsCompletedOnTheLastClickOnly()
    {
        Play("start", "next");
        string[] round = { "click 2 3", "click 3 3", "click 3 2", "click 3 1", "click 2 1", "click 1 1", "click 1 2", "click 1 3" };
        // Two laps around the eight outer cells of the 3 by 3 board; the board must not match
        // after the first fifteen clicks, only after the sixteenth.
        Assert.DoesNotContain("Board completed!!!", Play(round.Concat(round).SkipLast(1).ToArray()));
        string last = Play(round[^1]);
        Assert.Contains("Board completed!!!", last);
        Assert.Contains("[sound] plays solved once", last);
    }

    [Fact]
    public void NextLevelButtonReplacesTheLevelAndWrapsAfterSeven()
    {
        Play("start");
        List<GameObject> levelZero = scene.mainGame.allGameObjects.ToList();
        Play("next");
        // Every object that level 0 listed in allGameObjects must be gone from the scene.
        Assert.Empty(levelZero.Intersect(GameObject.sceneObjects));
        Assert.Equal(9, Named("holder").Count());
        Assert.Equal(8, Bricks().Count);
        for (int click = 2; click <= 8; click++)
        {
            Play("next");
            int size = Board.getBoardSize();
            // Clicks 2 to 7 give levels 2 to 7, and the eighth gives 8 % 8 = 0, so there are eight
            // levels before the wrap.
            Assert.Equal(click % 8, Board.getBoardNumber());
            Assert.Equal(size * size, Named("holder").Count());
            Assert.Equal(size * size - 1, Bricks().Count);
        }
    }

    [Fact]
    public void CameraButtonMovesTheCameraToTheSecondViewAndBack()
    {
        Transform eye = GameObject.Find("Main Camera").transform;
        // The camera turns about X alone, so its angle is twice the atan2 of the quaternion's x
        // and w.
        double Tilt() => 2 * Math.Atan2(eye.rotation.x, eye.rotation.w) * 180 / Math.PI;
        Play("camera");
        Assert.Equal(-3.5f, eye.position.z);
        Assert.Equal(90.69501 - 22.5, Tilt(), 3);
        Play("camera");
        Assert.Equal(0.17f, eye.position.z);
        Assert.Equal(90.69501, Tilt(), 3);
    }

    [Fact]
    public void SoundButtonStopsTheMusicAndPlaysItAgain()
    {
        Assert.Contains("[sound] stops music", Play("sound"));
        Assert.Contains("[sound] plays music", Play("sound"));
    }

    [Fact]
    public void EveryNewBrickLogsStartOnce()
    {
        // The test expects one "start" line per brick, 24 in all, so each brick's Start ran once
        // even though StartNewComponents runs after every command.
        Assert.Equal(24, Play("start").Split('\n').Count(line => line.Trim() == "start"));
    }

    [Fact]
    public void OnlyTheFourCellsBesideTheEmptyOneMove()
    {
        // Level 3 starts with the empty cell in the middle, at line 3 pos 3.
        Play("start", "next", "next", "next");
        foreach (string diagonalOrTwoAway in new[] { "click 4 4", "click 2 2", "click 3 5", "click 1 3" })
        {
            Assert.Contains("Invalid Move", Play(diagonalOrTwoAway));
        }
        // Left of the empty cell, then back from its right; below it, then back from above.
        foreach (string side in new[] { "click 3 2", "click 3 3", "click 2 3", "click 3 3" })
        {
            Assert.Contains("[sound] plays move once", Play(side));
        }
        // Each slide was undone by the next click, so the middle cell is empty again.
        Assert.Null(Board.newGameBoard[2][2]);
    }

    [Fact]
    public void SoundNumbersOutsideTheClipsAreOnlyLogged()
    {
        string logged = Logged(() =>
        {
            scene.mainGame.PlaySound(4);
            scene.mainGame.PlaySound(-1);
            scene.mainGame.PlaySoundLoop(4);
        });
        // The scene loads four clips; the test expects 4 and -1 to give only a log line and to
        // leave the looping clip as the music.
        Assert.Equal("No sound for 4\nNo sound for -1\nNo sound for 4\n", logged);
        Assert.Equal("music", scene.mainGame.audioSource.clip.name);
    }
}

/*
 * xUnit tests play the levels through Engine and the Game helpers. Each test loads a level, sends
 * mouse messages or holds keys, advances time with Game.Wait, and checks texts, colours,
 * positions, ball counts and saved prefs. The constructor points PlayerPrefs at a new temp file
 * and clears held keys and the quit flag, so these don't carry over between tests. The object list
 * is reset by each Engine.Load. Score.point is static, so tests that depend on it set it
 * themselves.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Input.held.Clear();
        Engine.quit = false;
        Game.Register();
    }

    static string TextOf(string name) => Game.Find(name).GetComponent<Text>().text;
    static Color ColorOf(GameObject g) => g.GetComponent<Renderer>().material.color;
    static Transform Player => Game.Find("player").transform;
    static float X => MathF.Round(Player.position.x, 2);
    static (string, string) Scores() => (TextOf("best"), TextOf("last"));
    static GameObject[] Balls() => Engine.Objects.Where(g => g.tag == "Balle").ToArray();

    /// <summary>
    /// The copy starts 1.5 units above the player and falls 9.81·(1/60)²·n(n+1)/2 after n frames.
    /// After 19 frames that is about 0.52, which brings it within the 1-unit contact range. The 24
    /// frames of 0.4 s leave a margin.
    /// </summary>
    static void Drop(Transform original = null)
    {
        UnityEngine.Object.Instantiate(original ?? Game.Find("spawner").GetComponent<Apparition>().balle, Player.position + new Vector3(0, 1.5f, 0), Quaternion.identity);
        Game.Wait(0.4f);
    }

    [Fact]
    public void MenuShowsBestAndLastScore()
    {
        Engine.Load("Menu");
        Assert.Equal(("0", "0"), Scores());
        PlayerPrefs.SetInt("ScoreT", 7);
        PlayerPrefs.SetInt("ScoreA", 4);
        Engine.Load("Menu");
        Assert.Equal(("7", "4"), Scores());
    }

    [Fact]
    public void PlayButtonTurnsWhiteThenRedAndLoadsLevel()
    {
        Engine.Load("Menu");
        var play = Game.Find("play");
        Engine.Send(play, "OnMouseDown");
        Assert.Equal((Color.white, "Menu"), (ColorOf(play), Engine.Level));
        Engine.Send(play, "OnMouseUp");
        Assert.Equal((Color.red, "1"), (ColorOf(play), Engine.Level));
    }

    [Fact]
    public void QuitClickEndsTheProgram()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // "click quit" sets the quit flag, so the loop stops before "click play" and the level
        // stays Menu.
        Console.SetIn(new StringReader("click quit\nclick play\n"));
        Game.Main();
        Assert.Equal("Menu", Engine.Level);
        Assert.EndsWith("quit: the game has ended", output.ToString().Trim());
    }

    [Fact]
    public void KeysMoveAndTurnThePlayerAndCancelOut()
    {
        Engine.Load("1");
        Input.held.Add(KeyCode.D);
        Game.Wait(0.5f);
        Assert.Equal((5, 180), (X, Player.eulerAngles.y));
        Input.held.Clear();
        Input.held.Add(KeyCode.Q);
        Game.Wait(0.2f);
        Assert.Equal((3, 0), (X, Player.eulerAngles.y));
        // With D and Q both held, x stays at 3, which shows that the two moves cancel.
        Input.held.Add(KeyCode.D);
        Game.Wait(0.5f);
        Assert.Equal(3, X);
    }

    [Fact]
    public void ScreenButtonsMoveThePlayerWhileHeld()
    {
        Engine.Load("1");
        foreach (var (name, x, y) in new[] { ("right", 5f, 180f), ("left", 0f, 0f) })
        {
            var button = Game.Find(name);
            Engine.Send(button, "OnMouseDown");
            Game.Wait(0.5f);
            Assert.Equal((x, y, Color.red), (X, Player.eulerAngles.y, ColorOf(button)));
            Engine.Send(button, "OnMouseUp");
            Game.Wait(0.5f);
            Assert.Equal((x, Color.white), (X, ColorOf(button)));
        }
    }

    [Fact]
    public void BallsSpawnScoreFallAndVanish()
    {
        // point is set to 9 before the load, so the "0" asserted below shows the level starts the
        // score from zero regardless.
        Score.point = 9;
        Engine.Load("1");
        // Spawned balls land between -4.5 and 4.5 in x, as asserted below, so a player at x=100 is
        // never hit and the run stays in level 1.
        Player.position = new Vector3(100, -4, 0);
        Game.Wait(0.9f);
        Assert.Equal(("0", 0), (TextOf("score"), Balls().Length));
        Game.Wait(0.2f);
        var ball = Balls().Single().transform;
        var (x, y) = (ball.position.x, ball.position.y);
        Assert.True(x is >= -4.5f and <= 4.5f && y is > 9.9f and < 19);
        Game.Wait(0.9f);
        // The range is wide because the exact frame of the spawn, and so the ball's starting fall
        // speed, is not known.
        Assert.InRange(y - ball.position.y, 4.5f, 5.2f);
        Game.Wait(2.5f);
        Assert.Equal(("4", 3), (TextOf("score"), Balls().Length));
        Assert.DoesNotContain(ball.gameObject, Balls());
    }

    [Fact]
    public void RhythmQuickensThenStopsChanging()
    {
        Engine.Load("1");
        Player.position = new Vector3(100, -4, 0);
        var spawner = Game.Find("spawner").GetComponent<Apparition>();
        Game.Wait(7.1f);
        Assert.Equal(0.95f, spawner.time2, 3);
        Game.Wait(8.3f);
        Assert.Equal(0.95f, spawner.time2, 3);
        Game.Wait(0.2f);
        Assert.Equal(0.9f, spawner.time2, 3);
        // A value set by hand must stay unchanged over the next 20 seconds.
        spawner.time2 = 0.1f;
        Game.Wait(20);
        Assert.Equal(0.1f, spawner.time2);
    }

    [Fact]
    public void BallHitSavesScoresAndReturnsToMenu()
    {
        Engine.Load("1");
        Score.point = 3;
        Drop();
        Assert.Equal(("Menu", 3, 3), (Engine.Level, PlayerPrefs.GetInt("ScoreA"), PlayerPrefs.GetInt("ScoreT")));
        Assert.Equal(("3", "3"), Scores());
    }

    [Fact]
    public void OnlyBallsEndTheRunAndTheBestIsNeverLowered()
    {
        PlayerPrefs.SetInt("ScoreT", 10);
        Engine.Load("1");
        // Like the ball template, the rock is taken out of the live list so only its copy falls.
        // The copy has no "Balle" tag, so touching the player must not end the run.
        var rock = new GameObject("rock");
        Engine.Objects.Remove(rock);
        rock.AddComponent<Collider2D>();
        rock.AddComponent<Rigidbody2D>();
        Drop(rock.transform);
        Assert.Equal("1", Engine.Level);
        Score.point = 3;
        Drop();
        Assert.Equal(("Menu", 3, 10), (Engine.Level, PlayerPrefs.GetInt("ScoreA"), PlayerPrefs.GetInt("ScoreT")));
    }
}

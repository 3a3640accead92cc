/*
 * These tests drive the game through Play's text commands ("load", "click", "wait", and per-player
 * "N Move", "N Interact", "N Cancel"). They then check scene names, object positions, visibility
 * and fields of GameLogic and the mini-game components. Scenes and controllers live in static
 * state shared by every test, so each test first loads a scene or calls StartGame, which puts
 * player 0 on red and player 1 on blue. Health drains at about 2.5 points a second, and several
 * expected ranges below subtract that drain from a reward.
 */
using System;
using System.Linq;
using Rewired;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// Read after each click or load to confirm which scene is now active.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Find returns null for a missing name, so this throws rather than returning false. Assertions
    /// that an object is gone use Find directly.
    /// </summary>
    static bool Shown(string name) => Find(name).activeInHierarchy;

    [Fact]
    public void MenuShowsTheSavedTimeAndItsButtonsLoadTheirScenes()
    {
        PlayerPrefs.SetFloat("Time", 12.5f);
        Do("load MainMenu");
        // A saved 12.5 is shown as "012.50": three integer digits and two decimals.
        Assert.Equal("012.50", Find("Time").GetComponent<Text>().text);
        Do("click Help");
        Assert.Equal("Help", Scene);
        Do("click Back");
        Assert.Equal("MainMenu", Scene);
        Do("click Play");
        Assert.Equal("Game", Scene);
        Do("load MainMenu", "click StartGame");
        Assert.Equal("Game", Scene);
        // Application.quitting is static. The handler is removed right after the click so later
        // tests don't keep setting this local.
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Do("load MainMenu", "click QuitGame");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void SidesArePickedAndConfirmedBeforeTheGameShows()
    {
        // Player 0 moves left and confirms red. Player 1 moves right and then cancels, so its
        // marker returns to the neutral slot and the game stays hidden.
        Do("load Game", "0 Move -1", "0 Interact", "0 Move 0", "1 Move 1", "wait 0.02", "1 Move 0", "1 Cancel");
        Assert.Equal(Find("Red0").transform.position, Find("Marker0").transform.position);
        Assert.Equal(Find("Neutral1").transform.position, Find("Marker1").transform.position);
        Assert.False(Shown("game"));
        Do("1 Move 1", "1 Interact", "1 Move 0");
        Assert.Equal(Find("Blue1").transform.position, Find("Marker1").transform.position);
        // The screen object is switched off itself, while the game object becomes active in the
        // hierarchy.
        Assert.False(Find("screen").activeSelf);
        Assert.True(Shown("game"));
    }

    [Fact]
    public void HealthDrainsTheWaterRisesAndTheRoundEndsInGameOver()
    {
        StartGame();
        var logic = Get<GameLogic>();
        float health = logic.lifePoints;
        Do("wait 1");
        // One second of play costs 2.5 health, with ±0.01 slack for frame timing.
        Assert.InRange(logic.lifePoints, health - 2.51f, health - 2.49f);
        Assert.InRange(float.Parse(Find("Timer").GetComponent<Text>().text), 0.9f, 1.1f);
        Do("wait 3.2");
        Assert.Equal(0.15f, Find("Water").transform.localScale.y);
        Do("wait 20");
        Assert.Equal("GameOver", Scene);
        // About 24.2 s were waited, yet the saved time reads near 24, so the round ended before
        // the last wait finished.
        Assert.InRange(float.Parse(Find("Time").GetComponent<Text>().text), 23.9f, 24.1f);
    }

    [Fact]
    public void CharactersWalkAndFaceTheirWay()
    {
        StartGame();
        Do("0 Move 1", "wait 0.5", "0 Move 0");
        // Half a second of moving right puts Player1 at x ≈ -1.
        Assert.InRange(Find("Player1").transform.position.x, -1.05f, -0.95f);
        Assert.False(Find("Player1").GetComponent<SpriteRenderer>().flipX);
        Do("0 Move -1", "wait 0.1", "0 Move 0");
        // Moving left flips the sprite; moving right leaves it unflipped.
        Assert.True(Find("Player1").GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void AMiniGameStartsByItselfAfterThreeSecondsAndFreezesThePlayers()
    {
        StartGame();
        Do("wait 2.9");
        Assert.False(Get<GameLogic>().inMiniGame);
        Do("wait 10");
        // The predicate overload passes if any one of the three mini-games is shown.
        Assert.Contains(new[] { "HotHot", "Levers", "LockGame" }, Shown);
        Assert.Equal(0, Get<Player1>().maxSpeed);
        Assert.Equal(0, Get<Player2>().maxSpeed);
    }

    [Fact]
    public void TimingMeterBouncesBetweenTheWallsAndItsStopDecides()
    {
        StartGame();
        var logic = Get<GameLogic>();
        // In the Hot zone the press that starts the meter also stops it, at the centre.
        Do("0 Move -1", "wait 0.7", "0 Move 0");
        float health = logic.lifePoints;
        Do("0 Interact");
        // A centred stop gives +35. The small slack covers the drain within the same frame.
        Assert.InRange(logic.lifePoints, health + 34.9f, health + 35f);
        Assert.False(Shown("HotHot"));

        // Started as the players' random roll starts it.
        logic.inMiniGame = true;
        Find("HotHot").SetActive(true);
        Get<Hotspot>().Restart();
        var meter = Find("Meter").transform;
        float right = 0, left = 0;
        // This samples 100 frames of 0.02 s, which is 2 s, keeping the farthest x reached on each
        // side, so both walls must be hit.
        for (int frame = 0; frame < 100; frame++)
        {
            Do("wait 0.02");
            right = Math.Max(right, meter.position.x);
            left = Math.Min(left, meter.position.x);
        }
        Assert.InRange(right, 2.9f, 4f);
        Assert.InRange(left, -4f, -2.9f);
        while (meter.position.x < 1.5f)
            Do("wait 0.02");
        health = logic.lifePoints;
        Do("0 Interact", "wait 0.02");
        // A stop past x = 1.5 nets about -1.1 across that frame.
        Assert.InRange(logic.lifePoints, health - 1.11f, health - 1.09f);
        Assert.False(Shown("HotHot"));
    }

    [Fact]
    public void LeversPulledTogetherWinAfterALostLeverGame()
    {
        StartGame();
        var logic = Get<GameLogic>();
        Do("1 Move 1", "wait 0.7", "1 Move 0", "1 Interact");
        Assert.True(Shown("Levers"));
        float health = logic.lifePoints;
        Do("wait 2.1");
        // The loss costs one point once; the next lever game still freezes the players.
        Assert.InRange(logic.lifePoints, health - 6.26f, health - 6.24f);
        Assert.False(Shown("Levers"));
        Do("1 Interact");
        Assert.True(logic.inMiniGame);
        health = logic.lifePoints;
        Do("0 Interact");
        // Both players pulling together gives +15.
        Assert.InRange(logic.lifePoints, health + 14.9f, health + 15f);
        Assert.False(Shown("Levers"));
    }

    [Fact]
    public void HoldingInteractClearsThreeLocksForTenHealthOnce()
    {
        StartGame();
        var logic = Get<GameLogic>();
        Do("0 Move 1", "wait 0.6", "0 Move 0", "0 Interact");
        Assert.True(Shown("LockGame"));
        Assert.Equal(3, PlayerLoop.sceneObjects.Count(o => o.name == "Lock" && o.activeInHierarchy));
        Assert.Equal(0, Get<Player1>().maxSpeed);
        float health = logic.lifePoints;
        // The trailing 3 holds Interact for 3 s. The expected change is +10 - 3 × 2.5 = +2.5.
        Do("0 Interact 3");
        Assert.False(Shown("LockGame"));
        // Finishing the locks restores Player1's speed from 0 to 4.
        Assert.Equal(4, Get<Player1>().maxSpeed);
        Assert.InRange(logic.lifePoints, health + 10 - 7.6f, health + 10 - 7.4f);
    }

    [Fact]
    public void OneCrackShowsAfterTheRandomDelay()
    {
        StartGame();
        // Raised health keeps the round alive through almost 45 s of waiting.
        Get<GameLogic>().lifePoints = 1000;
        Do("wait 14.9");
        Assert.DoesNotContain(new[] { "Crack1", "Crack2", "Crack3" }, Shown);
        Do("wait 30");
        Assert.Single(new[] { "Crack1", "Crack2", "Crack3" }, Shown);
    }

    [Fact]
    public void ColourMemoryDrawsFourColoursAndLightsThemInTurn()
    {
        StartGame();
        Assert.False(Shown("RentavikSays"));
        var says = Get<RentavikSays>();
        Find("RentavikSays").SetActive(true);
        // Setting the flag and waiting 3.1 s is enough for the colour game to unlock.
        says.simeonsaysingame = true;
        Do("wait 3.1");
        Assert.True(says.unlocked);
        says.StartCoroutine(says.PlayRed());
        Do("wait 0.9");
        // Red is lit after 0.9 s and off again by 1.1 s.
        Assert.True(Shown("Red"));
        Do("wait 0.2");
        Assert.False(Shown("Red"));
        // Drawn again and again, no step is left at 0, which matches no colour.
        Get<GameLogic>().lifePoints = 1000;
        for (int draw = 0; draw < 40; draw++)
        {
            // Each pass sets first again, so a new set of four colours is drawn about every 3 s.
            says.first = true;
            Do("wait 3.02");
            Assert.All(new[] { says.firstvalue, says.secondvalue, says.thirdvalue, says.fourthvalue }, value => Assert.InRange(value, 1, 4));
        }
        // Passing all four steps ends the colour game.
        says.firstpass = says.secondpass = says.thirdpass = says.fourthpass = true;
        Do("wait 0.02");
        Assert.False(says.simeonsaysingame);
    }

    [Fact]
    public void FishSwimsAlongItsRightAndIsGonePastFifteen()
    {
        StartGame();
        Do("wait 4");
        // After 4 s the fish is near x = 14. By about 5.1 s it has been destroyed past 15.
        Assert.InRange(Find("fish").transform.position.x, 13.9f, 14.1f);
        Do("wait 1.1");
        Assert.Null(Find("fish"));

        StartGame();
        var turned = Find("fish").transform;
        // The second StartGame makes a new fish. After a 90° turn about z, x stays near 10 and y
        // changes, so the fish follows its own right axis.
        turned.RotateAround(turned.position, new Vector3(0, 0, 1), 90);
        Do("wait 1");
        Assert.InRange(turned.position.y, -2.1f, -1.9f);
        Assert.InRange(turned.position.x, 9.9f, 10.1f);
    }

    [Fact]
    public void BenchmarkSpawnsTextMeshProOrTextMeshLabels()
    {
        Do("load Benchmark03");
        // The default spawn type gives 12 TextMeshPro labels reading "@".
        Assert.Equal(12, PlayerLoop.sceneObjects.Count(o => o.GetComponent<TextMeshPro>()?.text == "@"));
        // The scene is reloaded without letting a frame pass, so SpawnType 1 is set before any
        // label spawns.
        SceneManager.LoadScene("Benchmark03");
        var benchmark = Get<Benchmark03>();
        benchmark.SpawnType = 1;
        Do("wait 0.02");
        var labels = PlayerLoop.sceneObjects.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).ToList();
        Assert.Equal(12, labels.Count);
        // Every TextMesh label shares the material of the benchmark's font.
        Assert.All(labels, label => Assert.Same(benchmark.TheFont.material, label.GetComponent<Renderer>().sharedMaterial));
    }
}

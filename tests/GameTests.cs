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
    static string Scene => SceneManager.GetActiveScene().name;

    static bool Shown(string name) => Find(name).activeInHierarchy;

    [Fact]
    public void LeversPulledTogetherWinAfterALostLeverGame()
    {
        StartGame();
        var logic = Get<GameLogic>();
        Do("1 Move 1", "wait 0.7", "1 Move 0", "1 Interact");
        Assert.True(Shown("Levers"));
        Do("wait 2.1");
        Assert.True(logic.miniGameFail);
        Assert.False(Shown("Levers"));
        Do("1 Interact");
        float health = logic.lifePoints;
        Do("0 Interact");
        Assert.InRange(logic.lifePoints, health + 14.9f, health + 15f);
        Assert.False(Shown("Levers"));
    }
}

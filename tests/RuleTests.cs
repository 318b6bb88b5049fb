using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

// The rules and branches the game rests on.
public class RuleTests
{
    const string Floor1 = "Couloir 1er Etage";

    [Fact]
    public void LifeAndCrownsStayInBounds()
    {
        Start(Floor1);
        var inventory = Player.GetComponent<PlayerInventory>();
        Game.player_life = 9;
        Put("Player", -6);
        Engine.Frame();
        // Standing at -6 for one frame raises life from 9 to 10.
        Assert.Equal(10, Game.player_life);
        Game.coronames = 2;
        inventory.LoseCoroname(5);
        Assert.Equal(0, Game.coronames);
        Game.player_life = 1;
        inventory.Degats(3);
        Assert.True(UI.endCG.activeSelf);
    }

    [Fact]
    public void ShopWithoutCrownsOnlyPlaysTheError()
    {
        Start(Floor1);
        Put("Player", -13);
        Engine.Press("Ouvrir");
        Engine.Frame();
        Assert.True(Exists("ErrorSound(Clone)"));
        Assert.False(Exists("Heart(Clone)"));
        Assert.Equal(0, Game.coronames);
    }

    [Fact]
    public void DoorsNeedTwoDialoguesAndALevelAndSaveOnlyCorridorPositions()
    {
        Start(Floor1);
        Put("Player", 35);
        Engine.Press("Ouvrir");
        Engine.Run(0.04f);
        Assert.False(Exists("Prompt"));
        Assert.Equal(Floor1, ActiveScene);
        Game.dialogue = 2;
        var door = Scenes.Find("Door").GetComponent<OnTriggerLoadLevel>();
        door.level = "Grenier";
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Engine.Press("Ouvrir");
        Engine.Run(0.04f);
        // Console output is restored before asserting, so a failing assertion cannot leave the log
        // captured.
        Console.SetOut(console);
        Assert.Contains("Unable to load levelGrenier", log.ToString());
        Assert.Equal(Floor1, ActiveScene);
        door.level = Scenes.Room;
        Engine.Press("Ouvrir");
        Engine.Run(0.04f);
        Assert.Equal(Scenes.Room, ActiveScene);
        // Entering the room places the player at x = 0, but returning puts it back at the saved
        // corridor x of 35.
        Assert.Equal(0, Player.transform.position.x);
        Put("Player", -5);
        Engine.Press("Ouvrir");
        Engine.Run(0.04f);
        Assert.Equal(Floor1, ActiveScene);
        Assert.Equal(35, Player.transform.position.x);
    }

    [Fact]
    public void NoAttackWhileAirborneFrozenOrCoolingDown()
    {
        Start(Scenes.Room);
        Game.player_life = 100;
        Put("Boss2", 1.5f);
        var enemy = Scenes.Find("Boss2").GetComponent<EnemyInventory>();
        var controller = Player.GetComponent<PlayerController>();
        Engine.Hold("Jump", 1);
        Engine.Frame();
        Engine.Hold("Jump", 0);
        Engine.Frame();
        Engine.Press("E");
        Engine.Frame();
        // The controller still being able to move shows the airborne press started no attack.
        Assert.True(controller.GetCanMove());
        // Waits long enough for the jump to land, so the next press tests freezing rather than
        // being airborne.
        Engine.Run(2.5f);
        controller.ToggleCanMove();
        Engine.Press("E");
        Engine.Run(0.6f);
        Assert.Equal(10, enemy.Life);
        controller.ToggleCanMove();
        Engine.Press("E");
        Engine.Run(0.2f);
        // This second press comes 0.2 s after the first, inside the cooldown, so only one hit
        // lands: 10 drops to 9.
        Engine.Press("E");
        Engine.Run(1);
        Assert.Equal(9, enemy.Life);
    }

    [Fact]
    public void ChemistStaysPutWithinHalfItsRangeButStillThrows()
    {
        Start(Scenes.Room);
        Put("Chimie", 4);
        Engine.Run(0.6f);
        Assert.Equal(4, Scenes.Find("Chimie").transform.position.x);
        Assert.True(Exists("Potion(Clone)"));
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

// One test for each thing the game does, played through the example's scenes.
public class GameTests
{
    const string Floor1 = "Couloir 1er Etage";

    [Fact]
    public void MainMenuPlaysAndQuits()
    {
        Start();
        Assert.False(Exists("UIOption"));
        Assert.True(Scenes.Click("play"));
        Engine.Frame();
        Assert.Equal("Cinématique", ActiveScene);
        Start();
        Scenes.Click("quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CutsceneClearsItsFlagAndLoadsTheFirstFloor()
    {
        Start();
        Game.cinematique = true;
        Scenes.Click("play");
        Engine.Frame();
        Assert.False(Game.cinematique);
        Engine.Frame();
        Assert.Equal(Floor1, ActiveScene);
    }

    [Fact]
    public void OneGameManagerKeepsItsStateAndButtons()
    {
        Start(Floor1);
        var first = Game;
        first.coronames = 4;
        SceneManager.LoadSceneAsync("Menu");
        Engine.Frame();
        Assert.Same(first, Game);
        Assert.Equal(4, Game.coronames);
        Assert.Single(Engine.Objects, o => o.name == "GameManager");
        Assert.True(first.EndUI);
        SceneManager.LoadSceneAsync("Cinematique de fin");
        Engine.Frame();
        Assert.True(Scenes.Click("again"));
        Engine.Frame();
        Assert.Equal("Cinématique", ActiveScene);
        Scenes.Click("exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayerRunsTurnsJumpsAndLands()
    {
        Start(Floor1);
        Engine.Hold("Horizontal", -1);
        Engine.Run(0.2f);
        Engine.Hold("Horizontal", 0);
        Engine.Frame();
        var x = Player.transform.position.x;
        Assert.Equal(-1, x, 0.01);
        Assert.True(Scenes.Find("attackpos").transform.position.x < x);
        Engine.Hold("Jump", 1);
        Engine.Run(0.3f);
        Engine.Hold("Jump", 0);
        Assert.True(Player.transform.position.y > 2);
        Engine.Run(2);
        Assert.Equal(1, Player.transform.position.y, 0.01);
        Player.GetComponent<PlayerController>().ToggleCanMove();
        Engine.Hold("Horizontal", 1);
        Engine.Run(0.5f);
        Assert.Equal(x, Player.transform.position.x, 0.01);
    }

    [Fact]
    public void AttackHitsEnemiesInRangeHalfASecondLater()
    {
        Start(Scenes.Room);
        Put("Boss2", 1.5f);
        var enemy = Scenes.Find("Boss2").GetComponent<EnemyInventory>();
        Engine.Press("E");
        Engine.Run(0.4f);
        Assert.False(Player.GetComponent<PlayerController>().GetCanMove());
        Assert.Equal(10, enemy.Life);
        Engine.Run(0.2f);
        Assert.Equal(9, enemy.Life);
        Engine.Run(0.3f);
        Assert.True(Player.GetComponent<PlayerController>().GetCanMove());
    }

    [Fact]
    public void DamageLowersLifeThenDeathShowsTheDeathScreen()
    {
        Start(Floor1);
        Player.GetComponent<PlayerInventory>().Degats(4);
        Assert.Equal(6, Game.player_life);
        Assert.True(Exists("DamageSound(Clone)"));
        Player.GetComponent<PlayerInventory>().Degats(6);
        Engine.Frame();
        Assert.True(UI.endCG.activeSelf);
        Assert.Equal(UI.endTextLoose, UI.endGameUIText.text);
        Assert.True(Exists("DeathSound(Clone)"));
        Assert.False(UI.PlayerUI.activeSelf);
        Assert.False(Player);
    }

    [Fact]
    public void HudFollowsTheGameManager()
    {
        Start(Floor1);
        (Game.coronames, Game.player_life) = (3, 7);
        Engine.Frame();
        Assert.Equal("3", UI.coronamesnbr.text);
        Assert.Equal(0.7f, UI.imglife.fillAmount, 0.001f);
        Game.cinematique = true;
        Engine.Frame();
        Assert.False(UI.PlayerUI.activeSelf);
    }

    [Fact]
    public void RestartResetsTheRunAndReloadsTheScene()
    {
        Start(Scenes.Room);
        (Game.coronames, Game.player_life) = (2, 1);
        Put("Player", -18);
        Engine.Frame();
        Assert.True(Scenes.Click("restart"));
        Engine.Frame();
        Assert.Equal((10, 0), (Game.player_life, Game.coronames));
        Assert.Equal(Scenes.Room, ActiveScene);
        Assert.Equal(0, Player.transform.position.x);
        Assert.True(UI.PlayerUI.activeSelf);
    }

    [Fact]
    public void CrownIsPickedUp()
    {
        Start(Floor1);
        Engine.Hold("Horizontal", -1);
        Engine.Run(0.6f);
        Assert.Equal(1, Game.coronames);
        Assert.False(Exists("Coroname"));
        Assert.True(Exists("CoronameSound(Clone)"));
    }

    [Fact]
    public void HeartHeals()
    {
        Start(Floor1);
        Game.player_life = 5;
        Put("Player", -6);
        Engine.Frame();
        Assert.Equal(8, Game.player_life);
        Assert.False(Exists("Heart"));
        Assert.True(Exists("HeartSound(Clone)"));
    }

    [Fact]
    public void EnvelopeIsRemoved()
    {
        Start(Floor1);
        Put("Player", -9);
        Engine.Frame();
        Assert.False(Exists("Enveloppe"));
    }

    [Fact]
    public void ShopSellsALifeForACrown()
    {
        Start(Floor1);
        Game.coronames = 1;
        Put("Player", -13);
        Engine.Press("Ouvrir");
        Engine.Frame();
        Assert.Equal(0, Game.coronames);
        Assert.Equal(-16, Scenes.Find("Heart(Clone)").transform.position.x);
    }

    [Fact]
    public void DialoguesFreezeThePlayerAndCount()
    {
        Start(Floor1);
        Engine.Hold("Horizontal", 1);
        Engine.Run(1);
        Assert.False(Player.GetComponent<PlayerController>().GetCanMove());
        Assert.True(Exists("DialogueAudio(Clone)"));
        Engine.Run(2.5f);
        Assert.Equal(1, Game.dialogue);
        Assert.True(Exists("Bulle"));
        Engine.Run(3);
        Assert.Equal(2, Game.dialogue);
        Assert.False(Exists("Dialogue"));
        Assert.False(Exists("Bulle"));
    }

    [Fact]
    public void DoorShowsItsPromptAndOpens()
    {
        Start(Floor1);
        Game.dialogue = 2;
        Put("Player", 35);
        Engine.Frame();
        Assert.True(Exists("Prompt"));
        Put("Player", 30);
        Engine.Frame();
        Assert.False(Exists("Prompt"));
        Put("Player", 35);
        Engine.Press("Ouvrir");
        Engine.Run(0.04f);
        Assert.Equal(Scenes.Room, ActiveScene);
    }

    [Fact]
    public void ElevatorLoadsItsFloorFourteenSecondsLater()
    {
        Start(Floor1);
        Assert.True(Scenes.Click("etage2"));
        Assert.True(Exists("ElevatorSound(Clone)"));
        Assert.False(Scenes.Click("etage3"));
        Engine.Run(13.9f);
        Assert.Equal(Floor1, ActiveScene);
        Engine.Run(0.2f);
        Assert.Equal("Couloir 2ème étage", ActiveScene);
    }

    [Fact]
    public void PlatformShuttlesAndCarriesThePlayer()
    {
        Start(Floor1);
        Put("Player", 15, 4.25f);
        Engine.Run(1);
        var platform = Scenes.Find("Platform").transform.position.x;
        Assert.Equal(17, platform, 0.1);
        Assert.Equal(platform, Player.transform.position.x, 0.05);
    }

    [Fact]
    public void CameraClosesATenthOfTheGapPerStep()
    {
        Start(Floor1);
        Put("Player", 20);
        Engine.Frame();
        Assert.Equal(2, Scenes.Find("Main Camera").transform.position.x, 0.001);
    }

    [Fact]
    public void LavaKnocksUpAndHurtsThePlayerAndTheBoss()
    {
        Start(Scenes.Room);
        Put("Boss", -12);
        Engine.Frame();
        Assert.Equal(5, Scenes.Find("Boss").GetComponent<EnemyInventory>().Life);
        Assert.True(Scenes.Find("Boss").GetComponent<Rigidbody2D>().velocity.y > 1000);
        Put("Player", -12);
        Engine.Run(0.1f);
        Assert.Equal(9, Game.player_life);
        Assert.True(Player.transform.position.y > 1.5f);
    }

    [Fact]
    public void ParticlesHurtOnEntry()
    {
        Start(Scenes.Room);
        Put("Player", -18);
        Engine.Run(0.1f);
        Assert.Equal(8, Game.player_life);
    }

    [Fact]
    public void ArrowHitsThePlayerAndVanishesOnTheGround()
    {
        Start(Scenes.Room);
        Engine.Run(1);
        var arrow = Scenes.Find("Arrow(Clone)");
        Assert.InRange(arrow.transform.position.x, -40, -21);
        Put("Player", arrow.transform.position.x);
        Engine.Run(1.5f);
        Assert.Equal(9, Game.player_life);
        Assert.False(arrow);
    }

    [Theory]
    [InlineData("Boss", 6, 2)]
    [InlineData("Boss2", -6, 3)]
    public void BossWalksUpFacesAndStrikes(string name, float x, int damage)
    {
        Start(Scenes.Room);
        Put(name, x);
        Engine.Run(1);
        Assert.Equal(x * 2 / 3, Scenes.Find(name).transform.position.x, 0.1);
        Engine.Run(1.2f);
        Assert.Equal(10, Game.player_life);
        Engine.Run(0.3f);
        Assert.Equal(10 - damage, Game.player_life);
    }

    [Fact]
    public void ChemistChasesAndThrowsPotions()
    {
        Start(Scenes.Room);
        Put("Chimie", 8);
        Engine.Run(0.6f);
        var potion = Scenes.Find("Potion(Clone)");
        Assert.True(potion);
        Engine.Run(1);
        Assert.True(Scenes.Find("Chimie").transform.position.x < 7);
        Assert.Equal(9, Game.player_life);
        Assert.False(potion);
        Assert.True(Exists("PotionSound(Clone)"));
    }

    [Fact]
    public void MmiHurtsDuringItsAttackWindow()
    {
        Start(Scenes.Room);
        Put("MMI", 1.6f);
        Engine.Run(0.4f);
        Assert.Equal(9, Game.player_life);
        // Still on the player when its next window opens: one more hit, not one a step.
        Engine.Run(1);
        Assert.Equal(8, Game.player_life);
    }

    [Fact]
    public void EnemyDiesAtZeroLife()
    {
        Start(Scenes.Room);
        Put("Boss2", 1.5f);
        Scenes.Find("Boss2").GetComponent<EnemyInventory>().Life = 1;
        Engine.Press("E");
        Engine.Run(0.6f);
        Assert.False(Exists("Boss2"));
        Assert.True(Exists("EnemyDeathSound(Clone)"));
    }

    [Fact]
    public void EndingShowsTheVictoryScreen()
    {
        Start(Scenes.Room);
        Put("Boss2", -48);
        Engine.Run(0.04f);
        Assert.Equal(Scenes.Room, ActiveScene);
        Put("Player", -48);
        Engine.Run(0.04f);
        Assert.Equal("Cinematique de fin", ActiveScene);
        Assert.True(UI.endCG.activeSelf);
        Assert.Equal(UI.endText, UI.endGameUIText.text);
        Assert.False(UI.PlayerUI.activeSelf);
    }

    [Fact]
    public void SoundRemovesItselfAfterItsTime()
    {
        Start(Floor1);
        Put("Player", -3);
        Engine.Frame();
        Assert.True(Exists("CoronameSound(Clone)"));
        Engine.Run(1.1f);
        Assert.False(Exists("CoronameSound(Clone)"));
    }
}

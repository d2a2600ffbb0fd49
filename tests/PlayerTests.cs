/*
 * Checks PlayerScript2 in a scene from GameScene.Player: walking speed and facing, punching with
 * its collider shift and sounds, health lost to a left zombie, coin pickup, and both kinds of
 * health kit. Every test starts with StartPlayer, which calls Play.Fresh, builds the player and
 * runs one frame before returning. The static fields PlayerScript2.PlayerHealth and punch and the
 * PlayerPrefs keys carry state between the scene and the test, so the tests set and read them
 * directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    static PlayerScript2 StartPlayer()
    {
        Play.Fresh();
        var player = GameScene.Player();
        Host.Frame();
        return player;
    }

    [Fact]
    public void WalksAtTheAxisTimesTenFacingItsWayWithTheTailBehind()
    {
        var player = StartPlayer();
        var tail = Host.Objects.Single(o => o.name == "Tail").transform;
        Host.SetAxis("Horizontal", 1f);
        player.turnRight();
        Host.Run(0.1f);
        // x is read after 0.1 s of walking, so the next full second measures steady motion: an
        // axis of 1 times 10 gives 10 units, hence x + 10.
        float x = player.transform.position.x;
        Host.Run(1f);

        Assert.Equal(x + 10f, player.transform.position.x, 2);
        // Facing right is expected as an x scale of -1.5, with the tail 0.09 to the player's left;
        // turnLeft flips both.
        Assert.Equal(-1.5f, player.transform.localScale.x);
        Assert.Equal(player.transform.position.x - 0.09f, tail.position.x, 3);
        player.idlePlayer();
        Host.Frame();
        x = player.transform.position.x;
        Host.Run(0.5f);
        // After idlePlayer the position is expected to stay exactly the same, even though the
        // Horizontal axis is still 1.
        Assert.Equal(x, player.transform.position.x);
        player.turnLeft();
        Host.Frame();
        Assert.Equal(1.5f, player.transform.localScale.x);
        Assert.Equal(player.transform.position.x + 0.09f, tail.position.x, 3);
    }

    [Fact]
    public void PunchWhileStandingShiftsTheColliderAndSoundsWithEffectsOn()
    {
        var player = StartPlayer();
        PlayerPrefs.SetInt("VFXPlay", 1);
        player.punch_make();
        Host.Frame();

        Assert.True(PlayerScript2.punch);
        // While punching, the collider offset is expected at -0.54; after punch_off it returns to
        // 0.
        Assert.Equal(-0.54f, player.GetComponent<BoxCollider2D>().offset.x, 3);
        Assert.True(player.playerPunch.isPlaying);
        player.punch_off();
        Host.Frame();
        Assert.False(PlayerScript2.punch);
        Assert.Equal(0f, player.GetComponent<BoxCollider2D>().offset.x);
    }

    [Fact]
    public void PunchRulesNotWhileRunningSilentWithEffectsOffButtonSoundOncePer03Seconds()
    {
        var player = StartPlayer();
        player.turnRight();
        player.punch_make();
        Host.Frame();
        // turnRight sets the player running, and a punch started while running is expected to have
        // no effect.
        Assert.False(PlayerScript2.punch);

        player.idlePlayer();
        player.punch_make();
        Host.Frame();
        Assert.True(PlayerScript2.punch);
        // VFXPlay has not been set to 1 in this test yet, so the punch is expected to be silent.
        Assert.False(player.playerPunch.isPlaying);

        PlayerPrefs.SetInt("VFXPlay", 1);
        player.playerPunchActiveOnPunchButton();
        Assert.True(player.playerPunchForButton.isPlaying);
        player.playerPunchForButton.Stop();
        player.playerPunchActiveOnPunchButton();
        // A second press right after the first is expected to stay silent; 0.32 s later, past the
        // 0.3 s gap, the sound plays again.
        Assert.False(player.playerPunchForButton.isPlaying);
        Host.Run(0.32f);
        player.playerPunchActiveOnPunchButton();
        Assert.True(player.playerPunchForButton.isPlaying);
    }

    [Fact]
    public void LeftZombieAttackTakesHealthEvery07SecondsAndTheBarShowsIt()
    {
        var player = StartPlayer();
        Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -3f);
        Host.Run(3.5f);
        Assert.True(ZombieCharacterstics.zombieAttackOn);
        int health = PlayerScript2.PlayerHealth;
        // At one hit every 0.7 s, 1.5 s holds two hits, at about 0.7 s and 1.4 s, so health drops
        // by 2.
        Host.Run(1.5f);

        Assert.Equal(health - 2, PlayerScript2.PlayerHealth);
        // The bar shows health out of 20; for example, 18 health gives a fill of 0.9.
        Assert.Equal(PlayerScript2.PlayerHealth / 20f, player.PlayerHealthBar.fillAmount, 3);
    }

    [Fact]
    public void CoinTouchedFliesToTheCounterShrinksAndCounts()
    {
        StartPlayer();
        var coin = Play.Spawn<Transform>("CoinRelated", 0.5f);
        Host.Run(0.5f);
        // After half a second the coin is expected to have moved left and up toward the counter
        // and begun to shrink, but it counts only once it has arrived and been destroyed.
        Assert.True(coin.position.x < 0.5f && coin.position.y > -3.5f);
        Assert.True(coin.localScale.x < 1f);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Host.Run(3f);

        Assert.True(coin == null);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void FieldKitAddsThreeAndIsUsedUp()
    {
        var player = StartPlayer();
        PlayerScript2.PlayerHealth = 15;
        var kit = GameScene.Kit(0.5f);
        Host.Frame();

        // 15 + 3 = 18, and the kit is expected to be gone one frame later.
        Assert.Equal(18, PlayerScript2.PlayerHealth);
        Assert.True(player.paricleSystem.isPlaying);
        Host.Frame();
        Assert.True(kit == null);
    }

    [Fact]
    public void FieldKitFillsAtMostTo20AndAZombieTouchingOneDestroysIt()
    {
        StartPlayer();
        PlayerScript2.PlayerHealth = 19;
        GameScene.Kit(0.5f);
        Host.Run(0.1f);
        // 19 + 3 would be 21, which is capped at 20.
        Assert.Equal(20, PlayerScript2.PlayerHealth);

        var kit = GameScene.Kit(-3f);
        Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -5f);
        Host.Run(2f);
        // The kit at -3 lies between the zombie at -5 and the player, so the zombie reaches it
        // first and destroys it; health stays at 20.
        Assert.True(kit == null);
        Assert.Equal(20, PlayerScript2.PlayerHealth);
    }

    [Fact]
    public void BoughtKitAddsTenAndSpendsOne()
    {
        var player = StartPlayer();
        PlayerPrefs.SetInt("TotalHealthKit", 2);
        PlayerScript2.PlayerHealth = 5;
        player.HealthKitButton();

        // 5 + 10 = 15, and the kit count drops from 2 to 1.
        Assert.Equal(15, PlayerScript2.PlayerHealth);
        Assert.Equal(1, PlayerPrefs.GetInt("TotalHealthKit"));
    }

    [Fact]
    public void BoughtKitFillsUpTo20AndDoesNothingWhenFullOrNoneLeft()
    {
        var player = StartPlayer();
        PlayerPrefs.SetInt("TotalHealthKit", 1);
        player.HealthKitButton();
        // At the starting health the button is expected to do nothing, so the one kit is not
        // spent.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalHealthKit"));

        PlayerScript2.PlayerHealth = 15;
        player.HealthKitButton();
        // 15 + 10 would be 25, which is capped at 20, and the last kit is spent; with none left,
        // health 5 is expected to stay 5.
        Assert.Equal(20, PlayerScript2.PlayerHealth);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalHealthKit"));

        PlayerScript2.PlayerHealth = 5;
        player.HealthKitButton();
        Assert.Equal(5, PlayerScript2.PlayerHealth);
    }

    [Fact]
    public void TouchingALeftZombieLogsAttack()
    {
        StartPlayer();
        Play.Spawn<ZombieCharactersticsRight>("rightzombieGrade_A", 2f);
        // A right zombie touching the player is expected to log nothing; only the left one logs
        // "Attaaack".
        Assert.DoesNotContain("Attaaack", Play.Logged(() => Host.Run(2f)));
        Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -2f);
        Assert.Contains("Attaaack", Play.Logged(() => Host.Run(2f)));
    }
}

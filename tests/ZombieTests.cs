/*
 * Checks the zombie scripts against a player from GameScene.Player. They walk in, stop and attack
 * through the static attack flags, and lose life to punches. A dying zombie passes
 * walkAttackToDead values 3 and then 5, fades, drops a coin and is destroyed. Their sounds follow
 * VFXPlay. Left zombies are spawned at negative x and right ones at positive x.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ZombieTests
{
    [Fact]
    public void SecondKindZombieAtThePlayerTakesHealthEvery07Seconds()
    {
        Play.Fresh();
        GameScene.Player();
        var zombie = GameScene.Zombie("leftzombieGrade_A", -3f);
        // This script is added by hand, so its health-bar fields are set from the object's Image
        // and its second SpriteRenderer before the first frame runs.
        var script = zombie.AddComponent<ZombieCharacterstics2>();
        script.healthFillingBar = zombie.GetComponent<Image>();
        script.healthBardesign = zombie.GetComponents<SpriteRenderer>()[1];
        Host.Run(3.5f);

        // This second kind of zombie is expected to raise the same
        // ZombieCharacterstics.zombieAttackOn flag as the first kind.
        Assert.True(ZombieCharacterstics.zombieAttackOn);
        int health = PlayerScript2.PlayerHealth;
        Host.Run(1.5f);
        Assert.Equal(health - 2, PlayerScript2.PlayerHealth);
    }

    [Fact]
    public void SimpleRightZombiePunchedAtThePlayerDiesFadesAndIsDestroyed()
    {
        Play.Fresh();
        var player = GameScene.Player();
        var zombie = GameScene.Zombie("rightzombieGrade_A", 3f).AddComponent<ZombieCharRight>();
        Host.Frame();
        // turnRight followed by idlePlayer leaves the player standing and facing right, toward the
        // zombie at 3, because a running player cannot punch.
        player.turnRight();
        player.idlePlayer();
        Host.Run(3.5f);
        Assert.False(zombie.zombieDead);

        player.punch_make();
        Host.Run(0.1f);
        Assert.True(zombie.zombieDead);
        // walkAttackToDead is expected to be 3 at death and 5 after 1.5 s. An alpha below 1 four
        // seconds later shows the fade, and the object is gone 2 s after that.
        Assert.Equal(3f, zombie.zombieAnimator.GetFloat("walkAttackToDead"));
        Host.Run(1.5f);
        Assert.Equal(5f, zombie.zombieAnimator.GetFloat("walkAttackToDead"));
        Host.Run(4f);
        Assert.True(zombie.zombierenderer.material.color.a < 1f);
        Host.Run(2f);
        Assert.True(zombie == null);
    }

    // Punches the zombie that the player faces until it dies; returns the coin it drops.
    static GameObject PunchToDeath(PlayerScript2 player, Animator zombie)
    {
        player.punch_make();
        // Frames are stepped one at a time, at most 200, and stop at the frame the animator
        // reports death (3); the assert then fails if death never came.
        for (int i = 0; i < 200 && zombie.GetFloat("walkAttackToDead") != 3f; i++) Host.Frame();
        Assert.Equal(3f, zombie.GetFloat("walkAttackToDead"));
        player.punch_off();
        Host.Run(1.5f);
        Assert.Equal(5f, zombie.GetFloat("walkAttackToDead"));
        // Waits up to 200 frames for a CoinType_A object; Single then requires exactly one.
        for (int i = 0; i < 200 && !Host.Objects.Any(o => o.tag == "CoinType_A"); i++) Host.Frame();
        return Host.Objects.Single(o => o.tag == "CoinType_A");
    }

    [Fact]
    public void LeftZombieWalksInStopsAtThePlayerLosesLifeWhenPunchedDiesAndDropsACoin()
    {
        Play.Fresh();
        var player = GameScene.Player();
        var zombie = Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -3f);
        var behind = Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -7f);
        Host.Run(1f);
        // Walking speed: from -3, one second later the zombie is expected at about -2.4, which is
        // 0.6 units per second to the right.
        Assert.Equal(-3f + 0.6f, zombie.transform.position.x, 1);
        Host.Run(2.5f);
        Assert.True(ZombieCharacterstics.zombieAttackOn);
        float x = behind.transform.position.x;
        Host.Run(1f);
        // The zombie behind is expected to stand still while the front one attacks.
        Assert.Equal(x, behind.transform.position.x);

        player.punch_make();
        Host.Run(0.3f);
        Assert.Equal(5, zombie.zombieLife);
        Host.Run(0.2f);
        // Life is 5 at 0.3 s and 4 at 0.5 s, so the first punch lands in between; 4 of 5 life
        // gives a bar fill of 0.8.
        Assert.Equal(4, zombie.zombieLife);
        Assert.Equal(0.8f, zombie.healthFillingBar.fillAmount, 3);
        var coin = PunchToDeath(player, zombie.zombieAnimator);
        Assert.False(ZombieCharacterstics.zombieAttackOn);
        Assert.Equal(zombie.transform.position.x, coin.transform.position.x, 3);
        // The coin is expected to drop at the zombie's x and at y -3.87.
        Assert.Equal(-3.87f, coin.transform.position.y, 3);
        Host.Run(1f);
        Assert.True(zombie.zombierenderer.material.color.a < 1f);
        Host.Run(2f);
        Assert.True(zombie == null);
    }

    [Fact]
    public void LeftZombieSoundsPlayOnlyWithEffectsOnAndTheToggleTracksThem()
    {
        Play.Fresh();
        var silent = Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -7f);
        Host.Run(0.1f);
        // VFXPlay has not been set to 1 yet, so the walking sound is expected to be silent.
        Assert.False(silent.zombieWalk.isPlaying);
        Object.Destroy(silent.gameObject);

        PlayerPrefs.SetInt("VFXPlay", 1);
        var zombie = Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -7f);
        var other = Play.Spawn<ZombieCharacterstics>("leftzombieGrade_A", -9f);
        Host.Run(0.1f);
        Assert.True(zombie.zombieWalk.isPlaying);
        PlayerPrefs.SetInt("VFXPlay", 0);
        // AllVFVarChange on one zombie is expected to switch the sound of every zombie, including
        // other, to match VFXPlay.
        zombie.AllVFVarChange();
        Host.Frame();
        Assert.False(zombie.zombieWalk.isPlaying);
        Assert.False(other.zombieWalk.isPlaying);
        PlayerPrefs.SetInt("VFXPlay", 1);
        zombie.AllVFVarChange();
        Host.Frame();
        Assert.True(zombie.zombieWalk.isPlaying);
        Assert.True(other.zombieWalk.isPlaying);
    }

    [Fact]
    public void RightZombieAttacksOnItsOwnFlagAndDiesFromAPunchDroppingACoin()
    {
        Play.Fresh();
        var player = GameScene.Player();
        var zombie = Play.Spawn<ZombieCharactersticsRight>("rightzombieGrade_A", 3f);
        Host.Frame();
        player.turnRight();
        player.idlePlayer();
        Host.Run(3.5f);
        Assert.True(zombie.transform.position.x < 3f);
        // A right zombie is expected to raise only its own zombieAttackOnRight flag, leaving the
        // left flag false.
        Assert.True(ZombieCharactersticsRight.zombieAttackOnRight);
        Assert.False(ZombieCharacterstics.zombieAttackOn);
        int health = PlayerScript2.PlayerHealth;
        Host.Run(1.5f);
        Assert.Equal(health - 2, PlayerScript2.PlayerHealth);

        var coin = PunchToDeath(player, zombie.zombieAnimator);
        Assert.False(ZombieCharactersticsRight.zombieAttackOnRight);
        Assert.Equal(zombie.transform.position.x, coin.transform.position.x, 3);
        Host.Run(3f);
        Assert.True(zombie == null);
    }
}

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
        var script = zombie.AddComponent<ZombieCharacterstics2>();
        script.healthFillingBar = zombie.GetComponent<Image>();
        script.healthBardesign = zombie.GetComponents<SpriteRenderer>()[1];
        Host.Run(3.5f);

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
        player.turnRight();
        player.idlePlayer();
        Host.Run(3.5f);
        Assert.False(zombie.zombieDead);

        player.punch_make();
        Host.Run(0.1f);
        Assert.True(zombie.zombieDead);
        Assert.Equal(3f, zombie.zombieAnimator.GetFloat("walkAttackToDead"));
        Host.Run(1.5f);
        Assert.Equal(5f, zombie.zombieAnimator.GetFloat("walkAttackToDead"));
        Host.Run(4f);
        Assert.True(zombie.zombierenderer.material.color.a < 1f);
        Host.Run(2f);
        Assert.True(zombie == null);
    }
}

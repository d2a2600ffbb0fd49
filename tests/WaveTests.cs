/*
 * Checks the wave spawners and the mission flag, using plain tagged objects as the zombie prefabs.
 * No zombie script runs, so a zombie dies only when Kill destroys it. StartWaves registers both
 * prefabs and lets the test set a level flag. It then adds both generators and zombieFinishCount
 * to one object and runs 0.1 s, so each side has spawned its first zombie.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WaveTests
{
    static int Alive(string tag) => Host.Objects.Count(o => o.tag == tag);

    static void Kill(string tag)
    {
        Object.Destroy(Host.Objects.Single(o => o.tag == tag));
        // The 0.1 s run gives the generator a frame to notice the destroyed zombie and either
        // spawn the next one or set its clear flag.
        Host.Run(0.1f);
    }

    static void StartWaves(System.Action<PerLevelChooseIndicator> choose)
    {
        Play.Fresh();
        foreach (var prefab in new[] { "leftzombieGrade_A", "rightzombieGrade_A" })
        {
            Host.RegisterPrefab(prefab, () => new GameObject(prefab) { tag = prefab });
        }
        choose(new GameObject("Levels").AddComponent<PerLevelChooseIndicator>());
        var waves = new GameObject("Waves");
        waves.AddComponent<leftZombieGenerator>();
        waves.AddComponent<rightZombieGenerator>();
        waves.AddComponent<zombieFinishCount>();
        Host.Run(0.1f);
    }

    [Fact]
    public void EachSideSpawnsItsLevelsZombiesOneAfterTheOtherAndClearsAfterTheLast()
    {
        StartWaves(levels => levels.chooseLevel2());

        foreach (var side in new[] { "leftzombieGrade_A", "rightzombieGrade_A" })
        {
            Assert.Equal(1, Alive(side));
            Kill(side);
            Assert.Equal(1, Alive(side));
            // With level 2, the first kill brings a second zombie and the side is not yet clear;
            // after the second kill no zombie is left and the side is clear.
            Assert.False(side.StartsWith("left") ? leftZombieGenerator.LeftClear : rightZombieGenerator.RightClear);
            Kill(side);
            Assert.Equal(0, Alive(side));
            Assert.True(side.StartsWith("left") ? leftZombieGenerator.LeftClear : rightZombieGenerator.RightClear);
        }
    }

    [Fact]
    public void MissionPassesOnlyWhileBothSidesAreClear()
    {
        StartWaves(levels => levels.chooseLevel1());

        Kill("leftzombieGrade_A");
        Assert.True(leftZombieGenerator.LeftClear);
        Assert.False(zombieFinishCount.misssionPassedCondition);
        Kill("rightzombieGrade_A");
        // The mission flag is expected to be false while only the left side is clear and to turn
        // true once the right side clears as well.
        Assert.True(zombieFinishCount.misssionPassedCondition);
    }

    [Fact]
    public void ChoosingALevelClearsTheOthersAndSetsTheWaveSize()
    {
        // chooseInfinityLevel after chooseLevel3 clears Level3, so the wave size is 999999999 and
        // four kills still leave one zombie alive.
        StartWaves(levels => { levels.chooseLevel3(); levels.chooseInfinityLevel(); });
        Assert.False(PerLevelChooseIndicator.Level3);
        Assert.True(PerLevelChooseIndicator.InfinityLevel);
        for (int i = 0; i < 4; i++) Kill("leftzombieGrade_A");
        Assert.Equal(1, Alive("leftzombieGrade_A"));
        Assert.False(leftZombieGenerator.LeftClear);

        // With no level flag set the wave size is 0, yet Start still spawns one zombie, so a
        // single kill clears the side.
        StartWaves(levels => levels.AllLevelChooseSetDefault());
        Assert.False(PerLevelChooseIndicator.InfinityLevel);
        Kill("leftzombieGrade_A");
        Assert.Equal(0, Alive("leftzombieGrade_A"));
        Assert.True(leftZombieGenerator.LeftClear);
    }
}

/*
 * Tests sheep collection and the wave flow. A Collectable picks up sheep, and a SheepCollector pen
 * banks the carried count. Meeting the pen's goal moves the WaveSpawner on to the next wave, or at
 * the last index spawns the boss. Spawner and Pen build fully wired objects, Deliver steps the
 * carrier onto and off the pen, and Count tallies spawned clones by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SheepTests : SceneTest
{
    /// <summary>
    /// Wires a spawner with two enemy spawn points, a boss spawn at (0, 4), prefabs, a wave label
    /// and four sheep objects, one per index.
    /// </summary>
    static WaveSpawner Spawner(int sheepIndex)
    {
        var spawner = Make().AddComponent<WaveSpawner>();
        spawner.sheepIndex = sheepIndex;
        spawner.spawners = new[] { Make("Untagged", -6, 4).transform, Make("Untagged", 6, 4).transform };
        spawner.bossSpawn = Make("Untagged", 0, 4).transform;
        spawner.enemyPrefab = Host.Prefab("Enemy").transform;
        spawner.bossPrefab = Host.Prefab("Boss").transform;
        spawner.currentWaveText = Make().AddComponent<Text>();
        spawner.sheepsToSpawn = Enumerable.Range(0, 4).Select(i => Make()).ToArray();
        return spawner;
    }

    static int Count(string name) => Host.Objects.Count(g => g.name == name);

    [Fact]
    public void CollectablePicksUpSheepOnly()
    {
        var collectable = Make("Player").AddComponent<Collectable>();
        collectable.gameObject.AddComponent<BoxCollider2D>();
        var sheep = Make("Sheep");
        sheep.AddComponent<BoxCollider2D>();
        var rock = Make();
        rock.AddComponent<BoxCollider2D>();
        Run(1);
        Assert.Equal(1, collectable.sheepCount);
        // A destroyed Unity object tests false, so this shows the sheep was removed while the
        // unnamed rock stayed.
        Assert.False(sheep);
        Assert.True(rock);
    }

    static (SheepCollector, Collectable) Pen(int sheepIndex)
    {
        var pen = Make("Untagged", 10, 0).AddComponent<SheepCollector>();
        pen.gameObject.AddComponent<BoxCollider2D>();
        pen.sheepNeeded = 3;
        pen.scoreText = Make().AddComponent<Text>();
        pen.waveSpawner = Spawner(sheepIndex);
        var player = Make("Player");
        player.AddComponent<BoxCollider2D>();
        return (pen, player.AddComponent<Collectable>());
    }

    /// <summary>
    /// Sets the carried count and parks the carrier on the pen at (10, 0) for one frame. It then
    /// moves the carrier back to the origin so the next call makes a fresh contact.
    /// </summary>
    static void Deliver(Collectable carrier, int sheep)
    {
        carrier.sheepCount = sheep;
        carrier.transform.position = new Vector3(10, 0, 0);
        Run(1);
        carrier.transform.position = Vector3.zero;
        Run(1);
    }

    [Fact]
    public void PenAddsTheCarriedSheep_AndAtTheGoalStartsTheNextWave()
    {
        var (pen, carrier) = Pen(0);
        Deliver(carrier, 2);
        Assert.Equal(0, carrier.sheepCount);
        Assert.Equal("Sheep: 2/3", pen.scoreText.text);
        Run(1, 3); // the first wave has spawned its enemies by now
        // The enemies are counted before the goal is met, so the next delivery's effect can be
        // measured alone.
        int enemies = Count("Enemy(Clone)");
        Deliver(carrier, 1);
        // 2 + 1 reaches sheepNeeded 3, so the count resets and the label shows a goal of 5 for the
        // next wave.
        Assert.Equal("Sheep: 0/5", pen.scoreText.text);
        Assert.Equal(1, pen.waveSpawner.sheepIndex);
        // Starting wave 2 must add exactly one enemy within the two frames of the delivery.
        Assert.Equal(enemies + 1, Count("Enemy(Clone)"));
        Assert.Equal("Wave 2", pen.waveSpawner.currentWaveText.text);
    }

    [Fact]
    public void PenIgnoresOthersAndPlayersWithoutCollectable()
    {
        var (pen, carrier) = Pen(0);
        // Only the stranger carrying a Collectable and a Player without one touch the pen, so
        // nothing may be banked.
        Object.Destroy(carrier.gameObject);
        var stranger = Make("Enemy", 10, 0);
        stranger.AddComponent<BoxCollider2D>();
        stranger.AddComponent<Collectable>().sheepCount = 3;
        Make("Player", 10, 0).AddComponent<BoxCollider2D>();
        Run(2);
        Assert.Equal(0, pen.currentSheep);
        Assert.Equal("Sheep: 0/3", pen.scoreText.text);
    }

    [Fact]
    public void AfterTheFourthGoalTheBossSpawns()
    {
        // Index 3 is the last of the four sheep objects, so meeting this goal should bring the
        // boss and not a wave at index 4.
        var (pen, carrier) = Pen(3);
        Deliver(carrier, 3);
        Assert.Equal("Defeat the Boss!", pen.scoreText.text);
        Assert.True(pen.waveSpawner.bossHasSpawned);
        var boss = Host.Objects.Single(g => g.name == "Boss(Clone)");
        Assert.Equal(new Vector3(0, 4, 0), boss.transform.position);
        Assert.Equal(3, pen.waveSpawner.sheepIndex);
    }

    [Fact]
    public void WaveShowsItsSheepOnly_SpawnsTwiceIndexPlusThreeEnemies_OneEach2Point5Seconds()
    {
        var spawner = Spawner(1);
        Run(1);
        // Only the sheep object at index 1 is active.
        Assert.Equal(new[] { false, true, false, false }, spawner.sheepsToSpawn.Select(g => g.activeSelf));
        var first = Host.Objects.Single(g => g.name == "Enemy(Clone)");
        Assert.Contains(first.transform.position, spawner.spawners.Select(s => s.position));
        // 1 + 124 frames make 2.5 s at 0.02 s a frame, so the second enemy appears only on the
        // next frame.
        Run(124);
        Assert.Equal(1, Count("Enemy(Clone)"));
        Run(1);
        Assert.Equal(2, Count("Enemy(Clone)"));
        Run(25); // the banner comes 3 s in and stays 3 s
        Assert.True(spawner.currentWaveText.enabled);
        Assert.Equal("Wave 2", spawner.currentWaveText.text);
        // By 301 frames, just over 6 s, the banner is hidden again.
        Run(150);
        Assert.False(spawner.currentWaveText.enabled);
        // Twenty more seconds leave eight enemy clones in the scene.
        Run(1000);
        Assert.Equal(8, Count("Enemy(Clone)"));
    }
}

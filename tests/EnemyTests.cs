/*
 * Tests the enemy-side scripts on the host: projectile flight, hits and the sound copy left
 * behind, the timed sound object, an enemy chasing the player, and the two health scripts that
 * flash and then at zero either remove the enemy or load a level. Each test builds its objects by
 * hand, runs frames of 0.02 s, then checks positions, health, removal (an Object tests false once
 * removed) and Host.Scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// Builds a 1 by 1 box at (x, 0), tagged Enemy because Make's first argument is the tag; a
    /// health of 0 or less leaves out EnemyHealth, so the enemy can be touched but not hurt.
    /// </summary>
    static GameObject Enemy(float x, int health)
    {
        var enemy = Make("Enemy", x, 0);
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<BoxCollider2D>();
        if (health > 0) enemy.AddComponent<EnemyHealth>().health = health;
        return enemy;
    }

    /// <summary>
    /// Builds a projectile at the origin, aimed along +x by setting up to (1, 0, 0), with speed 10;
    /// its sound prefab stays out of Host.Objects, so Sound finds only copies of it.
    /// </summary>
    static ProjectileController Projectile()
    {
        var sound = Host.Prefab("Sound");
        var projectile = Make();
        projectile.transform.up = new Vector3(1, 0, 0);
        projectile.AddComponent<Rigidbody2D>();
        projectile.AddComponent<BoxCollider2D>();
        var controller = projectile.AddComponent<ProjectileController>();
        controller.speed = 10;
        controller.soundToPlayPrefab = sound;
        return controller;
    }

    /// <summary>
    /// Instantiate names copies "Sound(Clone)"; SingleOrDefault also fails the test if more than
    /// one copy exists.
    /// </summary>
    static GameObject Sound() => Host.Objects.SingleOrDefault(g => g.name == "Sound(Clone)");

    [Fact]
    public void ProjectileFliesAlongItsUp_HitsAnEnemyForOne_AndLeavesItsSound()
    {
        var projectile = Projectile();
        var enemy = Enemy(3, 3);
        // 20 frames are 0.4 s; the enemy's box at x = 3 is touched only once the projectile's
        // centre passes x = 2, because two 1-wide boxes overlap when their centres are less than 1
        // apart.
        Run(20);
        Assert.True(projectile.transform.position.x > 0.3f);
        Assert.Equal(0, projectile.transform.position.y, 4);
        // After 30 more frames the projectile has reached the enemy: the hit takes 1 of its 3
        // health, and the sound copy is left beyond x = 1.
        Run(30);
        Assert.False(projectile);
        Assert.Equal(2, enemy.GetComponent<EnemyHealth>().health);
        Assert.True(Sound().transform.position.x > 1);
    }

    [Fact]
    public void ProjectilePassesAnEnemyWithoutHealth_AndIsGoneAfterOneSecondAnyway()
    {
        var projectile = Projectile();
        Enemy(1, 0);
        Run(50); // Start, in the first frame, gives it one second more
        Assert.True(projectile);
        Assert.Null(Sound());
        // The 51st frame passes that second and removes the projectile, and only then is a sound
        // copy found.
        Run(1);
        Assert.False(projectile);
        Assert.NotNull(Sound());
    }

    static DestroyByTime Poof()
    {
        var poof = Make().AddComponent<DestroyByTime>();
        poof.destroyTime = 0.5f;
        poof.gameObject.AddComponent<BoxCollider2D>();
        Host.Set(poof, "poof", poof.gameObject.AddComponent<AudioSource>());
        Host.Set(poof, "poofpoof", new AudioClip { name = "poof" });
        return poof;
    }

    [Fact]
    public void DestroyByTime_PlaysOnAnyTrigger_AndIsRemovedAfterDestroyTime()
    {
        var poof = Poof();
        Make().AddComponent<BoxCollider2D>();
        // The two boxes overlap from the first physics step, so the sound plays; 25 frames make
        // the 0.5 s destroyTime, yet the object is still there after them and is gone one frame
        // later.
        Assert.Contains("[sound] poof", Stderr(() => Run(25)));
        Assert.True(poof);
        Run(1);
        Assert.False(poof);
    }

    [Fact]
    public void DestroyByTime_IsRemovedAtOnceWhenAnEnemyTouchesIt()
    {
        var poof = Poof();
        // This box is tagged Enemy and overlaps the poof, so a single frame removes the poof, long
        // before its 0.5 s.
        Enemy(0, 0);
        Run(1);
        Assert.False(poof);
    }

    [Fact]
    public void EnemyChasesThePlayerByMoveSpeed_NeverPastIt()
    {
        // The Player-tagged object is at (3, 4), 5 units from the enemy at the origin; one frame
        // at speed 5 moves 5 × 0.02 = 0.1 along (0.6, 0.8), giving (0.06, 0.08), and 100 more
        // frames could cover 10 units, so the exact comparison checks that it stops on the player
        // and not past it.
        Make("Player", 3, 4);
        var enemy = Make("Enemy");
        enemy.AddComponent<EnemyFollow>().moveSpeed = 5;
        Run(1);
        Assert.Equal(0.06f, enemy.transform.position.x, 4);
        Assert.Equal(0.08f, enemy.transform.position.y, 4);
        Run(100);
        Assert.Equal(new Vector3(3, 4, 0), enemy.transform.position);
    }

    [Fact]
    public void EnemyHealth_FlashesOnAHit_AndAtZeroIsRemovedWithoutLoadingAScene()
    {
        var enemy = Enemy(0, 2);
        var health = enemy.GetComponent<EnemyHealth>();
        var sprite = enemy.GetComponent<SpriteRenderer>();
        // One frame runs first so the script's Start is done before the hit; after the hit, alpha
        // 0 shows the flash, and 20 frames (0.4 s) later alpha is back to 1.
        Run(1);
        health.TakeDamage(1);
        Assert.Equal(1, health.health);
        Assert.Equal(0, sprite.color.a);
        Run(20);
        Assert.Equal(1, sprite.color.a);
        health.TakeDamage(1);
        Run(1);
        // The second hit takes health to 0: the enemy is removed, and with no levelToLoad set
        // Host.Scene stays empty.
        Assert.False(enemy);
        Assert.Equal("", Host.Scene);
    }

    [Fact]
    public void ASpawnedBossAtZeroLoadsItsLevel()
    {
        var prefab = Host.Prefab("Boss");
        prefab.AddComponent<SpriteRenderer>();
        var bossHealth = prefab.AddComponent<EnemyHealth>();
        bossHealth.health = 1;
        bossHealth.levelToLoad = "Win";
        // Instantiate given a component returns the copy's EnemyHealth; the prefab itself stays
        // out of Host.Objects, so only the copy runs.
        var boss = Object.Instantiate(bossHealth, Vector3.zero, Quaternion.identity);
        Run(1);
        boss.TakeDamage(1);
        Run(1);
        // The load takes effect at the end of the frame; Reset leaves Build null, so Host.Scene
        // changes but no objects are built.
        Assert.Equal("Win", Host.Scene);
    }

    [Fact]
    public void BossComponent_FlashesOnAHit_AndAtOrBelowZeroLoadsItsLevel()
    {
        // No health is assigned here, so the test relies on Boss's own starting value: 2 after one
        // damage of 1 with the scene unchanged, then a further 3 must take it low enough to load
        // "Win".
        var boss = Make().AddComponent<Boss>();
        var sprite = boss.gameObject.AddComponent<SpriteRenderer>();
        boss.levelToLoad = "Win";
        Run(1);
        boss.TakeDamage(1);
        Run(1);
        Assert.Equal(2, boss.health);
        Assert.NotEqual(1, sprite.color.a);
        Assert.Equal("", Host.Scene);
        boss.TakeDamage(3);
        Run(1);
        Assert.Equal("Win", Host.Scene);
    }
}

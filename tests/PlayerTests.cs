/*
 * Drives player components through simulated frames and checks what they visibly do: movement,
 * losing a Z on enemy contact with a flash and a game-over scene load, facing the mouse, the
 * cursor texture and rate-limited firing. Each test builds objects with Make and sets the static
 * Input fields. It then advances time with Run and reads transforms, component flags, Host.Scene
 * or captured stderr.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void MovesByAxesTimesSpeedTimesDeltaTime_AndStaysWithoutInput()
    {
        // The player starts at (1, 1) with speed 5, and the asserted move of 1 unit over ten
        // frames means each default frame is 0.02 s.
        var player = Make("Player", 1, 1);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<PlayerMovement>().speed = 5;
        Input.axes["Horizontal"] = 1;
        Input.axes["Vertical"] = -1;
        Run(10);
        Assert.Equal(2, player.transform.position.x, 3);
        Assert.Equal(0, player.transform.position.y, 3);
        // With the axes cleared, the player must stay where it is and not keep drifting.
        Input.axes.Clear();
        Run(10);
        Assert.Equal(2, player.transform.position.x, 3);
        Input.axes["Horizontal"] = 1;
        Run(50, 0.01f); // frames twice as fast as physics: still speed units a second
        // 50 frames × 0.01 s × 5 = 2.5, so x goes from 2 to 4.5.
        Assert.Equal(4.5, player.transform.position.x, 3);
    }

    /// <summary>
    /// Builds a player with numOfZ hit points and three separate health icons, and gives the
    /// movement component the same PlayerHealth so both work on one counter.
    /// </summary>
    static (GameObject, PlayerHealth, Image[]) Player(int numOfZ)
    {
        var player = Make("Player");
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<BoxCollider2D>();
        var health = player.AddComponent<PlayerHealth>();
        health.numOfZ = numOfZ;
        health.healthImages = Enumerable.Range(0, 3).Select(i => Make().AddComponent<Image>()).ToArray();
        player.AddComponent<PlayerMovement>().playerHealth = health;
        return (player, health, health.healthImages);
    }

    [Fact]
    public void EnemyContactCostsOneZ_FlashesWithColliderOff_AndAtZeroLoadsGameOver()
    {
        var (player, health, icons) = Player(3);
        Make("Enemy").AddComponent<BoxCollider2D>();
        // The enemy already overlaps the player at the origin, so the first frame counts one
        // contact.
        Run(1);
        Assert.Equal(2, health.numOfZ);
        Assert.Equal(new[] { true, true, false }, icons.Select(i => i.enabled));
        Assert.False(player.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(0, player.GetComponent<SpriteRenderer>().color.a);
        // At 0.02 s a frame, 35 frames make 0.7 s, so 34 frames stay inside the window.
        Run(34);
        Assert.Equal(2, health.numOfZ);
        Run(2); // the collider is on again after 0.7 s: the enemy still there is a new contact
        Assert.Equal(1, health.numOfZ);
        // Another 36 frames cover a further 0.7 s window, so a third contact takes the last Z and
        // loads the scene.
        Run(36);
        Assert.Equal("game over", Host.Scene);
        Assert.DoesNotContain(icons, i => i.enabled);
    }

    [Fact]
    public void UpdateHealth_ZeroOnlySyncsIcons_OverkillStopsAtZero()
    {
        var (player, health, icons) = Player(2);
        // With no enemy present, this frame only shows two of the three icons and leaves the
        // collider on.
        Run(1);
        Assert.Equal(new[] { true, true, false }, icons.Select(i => i.enabled));
        Assert.True(player.GetComponent<BoxCollider2D>().enabled);
        // Taking 5 from 2 must stop at 0 and not go negative.
        health.UpdateHealth(5);
        Assert.Equal(0, health.numOfZ);
        Run(1);
        Assert.Equal("game over", Host.Scene);
    }

    [Fact]
    public void FacesTheMousesWorldPosition()
    {
        Make("MainCamera").AddComponent<Camera>();
        var player = Make("Player", 1, 1);
        player.AddComponent<FollowMouse>().rotateSpeed = 1;
        // From (1, 1) the target lies straight along +x, so after one frame with rotateSpeed 1, up
        // should be (1, 0).
        Input.mousePosition = new Vector3(580, 360, 0); // world (3, 1) on the 800 x 600 screen
        Run(1);
        Assert.Equal(1, player.transform.up.x, 4);
        Assert.Equal(0, player.transform.up.y, 4);
    }

    [Fact]
    public void StartSetsTheReticleCursor()
    {
        var change = Make().AddComponent<CursorChange>();
        change.reticleCursor = new Texture2D { name = "reticle" };
        Run(1);
        Assert.Same(change.reticleCursor, Cursor.texture);
    }

    [Fact]
    public void Fire1SpawnsAProjectileAtTheSpawnPoint_AtMostOncePerFireRate()
    {
        var spawnPoint = Make("Untagged", 2, 3).transform;
        spawnPoint.up = new Vector3(1, 0, 0);
        var weapon = Make().AddComponent<WeaponFire>();
        weapon.fireRate = 0.5f;
        weapon.spawnPoint = spawnPoint;
        weapon.projectilePrefab = Host.Prefab("Bullet");
        // Host.Set fills the weapon's fields named pew and pewpew, so firing logs the clip's name
        // to stderr.
        Host.Set(weapon, "pew", weapon.gameObject.AddComponent<AudioSource>());
        Host.Set(weapon, "pewpew", new AudioClip { name = "pew" });
        GameObject[] Shots() => Host.Objects.Where(g => g.name == "Bullet(Clone)").ToArray();
        void Press(int frames) { Input.buttonsDown.Add("Fire1"); Run(frames); }

        Assert.Contains("[sound] pew", Stderr(() => Press(1)));
        var shot = Assert.Single(Shots());
        Assert.Equal(new Vector3(2, 3, 0), shot.transform.position);
        Assert.Equal(1, shot.transform.up.x, 4);
        // This second press comes one frame later, well under 0.5 s, so it must not add a shot.
        Press(1);
        Assert.Single(Shots());
        Run(25);
        // 27 frames, 0.54 s, have now passed since the first shot, which is more than fireRate.
        Press(1);
        Assert.Equal(2, Shots().Length);
    }
}

// The start: does Unity's part for the game's scripts. It builds each scene in code when it loads (Unity's scene
// files are not part of the project), reads the player's input from standard input, runs the frames on the
// stand-in engine and prints what the screen shows, one line after each input line.
//   FRAMES HORIZONTAL VERTICAL MOUSEX MOUSEY FIRE UPKEY   holds that input for FRAMES frames of 1/50 s
//                                                         (FIRE and UPKEY, 0 or 1, count in the first frame only)
//   click METHOD                                          presses a button: StartTheGame.METHOD, then one frame
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// At 1/50 s each frame matches the host's fixed step of 0.02 s, so every input frame runs exactly
// one FixedUpdate and physics step; a longer frame time would run several per frame.
const float FrameTime = 1 / 50f;
// Each scene other than "Game", the first "Menu" included, gets just one object with a
// StartTheGame pointing at "Game"; that object is the one the click command looks for.
Host.Build = scene => { if (scene == "Game") BuildGame(); else Make("Buttons").AddComponent<StartTheGame>().levelToLoad = "Game"; };
// LoadScene only marks the scene as pending; the zero-length Step below applies it at the end of
// that frame, so the menu exists before the first input line while the clock stays at 0.
SceneManager.LoadScene("Menu");
Host.Step(0);
string line;
// Reading stops at end of input or once a script has called Application.Quit; a quit partway
// through a line also cuts that line's remaining frames through the loop test below.
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Blank lines and lines starting with # run no frame and print nothing.
    if (words.Length == 0 || words[0].StartsWith("#")) continue;
    if (words[0] == "click")
    {
        // Takes the first object that has a StartTheGame; the implicit bool on Object skips
        // objects without one, so buttons is null when no button exists.
        var buttons = Host.Objects.Select(g => g.GetComponent<StartTheGame>()).FirstOrDefault(b => b);
        // The method is looked up by name among public methods and called with no arguments; with
        // no button nothing is called, but one frame still runs and a line is still printed.
        if (buttons) typeof(StartTheGame).GetMethod(words[1]).Invoke(buttons, null);
        Host.Step(FrameTime);
    }
    else
    {
        // Every word is parsed as a float, FRAMES included, and the loop below runs while i <
        // FRAMES: "2.5" gives 3 frames, and "0" gives none but still prints a line.
        var n = words.Select(float.Parse).ToArray();
        // The axes and mouse position stay set after this line's frames until the next input line
        // replaces them; a click line leaves them as they are.
        Input.axes["Horizontal"] = n[1];
        Input.axes["Vertical"] = n[2];
        Input.mousePosition = new Vector3(n[3], n[4], 0);
        for (int i = 0; i < n[0] && !Application.hasQuit; i++)
        {
            // The host clears pressed buttons and released keys at the end of each Step, so FIRE
            // and UPKEY count in frame 0 only.
            if (i == 0 && n[5] != 0) Input.buttonsDown.Add("Fire1");
            if (i == 0 && n[6] != 0) Input.keysUp.Add(KeyCode.UpArrow);
            Host.Step(FrameTime);
        }
    }
    // The status line is printed after every input line: scene name, clock, the Player-tagged
    // object's position if one exists, then the counts and the enabled texts.
    var player = Host.Objects.Find(g => g.CompareTag("Player"));
    var texts = Host.Objects.Select(g => g.GetComponent<Text>()).Where(t => t && t.enabled).Select(t => t.text);
    // hearts counts every object with an enabled Image, not only the heart objects; enemies counts
    // objects tagged Enemy, the boss included, and prefabs are never counted since Host.Prefab
    // keeps them out of Host.Objects.
    Console.WriteLine($"{Host.Scene} t={Time.time:0.00}" + (player ? $" player=({player.transform.position.x:0.00}, {player.transform.position.y:0.00})" : "")
        + $" hearts={Host.Objects.Count(g => g.GetComponent<Image>() is Image i && i.enabled)}"
        + $" enemies={Host.Objects.Count(g => g.CompareTag("Enemy"))} | " + string.Join(" | ", texts));
}

// Places a new scene object at (x, y); it gets a square BoxCollider2D of side size only when size
// is above 0, so the default 0 gives no collider.
static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float size = 0)
{
    var g = new GameObject(name) { tag = tag };
    g.transform.position = new Vector3(x, y, 0);
    if (size > 0) g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
    return g;
}

static Text Label(string name) => Make(name).AddComponent<Text>();

static void BuildGame()
{
    Make("Main Camera", "MainCamera").AddComponent<Camera>();
    Make("Cursor").AddComponent<CursorChange>().reticleCursor = new Texture2D { name = "reticle" };
    // These three Image components are the hearts; the player's health script and the Test Hearts
    // script are both given this same array.
    var hearts = Enumerable.Range(1, 3).Select(i => Make("Heart " + i).AddComponent<Image>()).ToArray();

    // Prefabs made with Host.Prefab stay out of Host.Objects, so they run no scripts and take no
    // part in physics; only their Instantiate copies do.
    var sound = Host.Prefab("Poof");
    var poof = sound.AddComponent<DestroyByTime>();
    poof.destroyTime = 0.5f;
    // Host.Set fills private fields by name, as Unity's inspector fills serialized fields.
    Host.Set(poof, "poof", sound.AddComponent<AudioSource>());
    Host.Set(poof, "poofpoof", new AudioClip { name = "poof" });
    sound.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);

    var projectile = Host.Prefab("Projectile");
    projectile.AddComponent<Rigidbody2D>();
    projectile.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
    var flight = projectile.AddComponent<ProjectileController>();
    flight.speed = 20;
    // The projectile keeps a reference to the sound prefab itself: Instantiate redirects only
    // references to the copied object and its own components, so every projectile copy still
    // points at this one prefab.
    flight.soundToPlayPrefab = sound;

    var enemy = Host.Prefab("Enemy");
    enemy.tag = "Enemy";
    enemy.AddComponent<SpriteRenderer>();
    enemy.AddComponent<BoxCollider2D>();
    enemy.AddComponent<EnemyFollow>().moveSpeed = 1;
    enemy.AddComponent<EnemyHealth>().health = 2;

    var boss = Host.Prefab("Boss");
    boss.tag = "Enemy";
    boss.AddComponent<SpriteRenderer>();
    boss.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
    var bossHealth = boss.AddComponent<EnemyHealth>();
    bossHealth.health = 10;
    bossHealth.levelToLoad = "Win";

    var player = Make("Player", "Player", 0, 0, 1);
    player.AddComponent<SpriteRenderer>();
    player.AddComponent<Rigidbody2D>();
    var health = player.AddComponent<PlayerHealth>();
    health.healthImages = hearts;
    // Both health and numOfZ start at 3, one per heart image.
    health.health = health.numOfZ = 3;
    var movement = player.AddComponent<PlayerMovement>();
    movement.speed = 5;
    movement.playerHealth = health;
    player.AddComponent<Collectable>();
    player.AddComponent<FollowMouse>().rotateSpeed = 1;
    var weapon = player.AddComponent<WeaponFire>();
    weapon.fireRate = 0.25f;
    // Projectiles start from the player's own transform.
    weapon.spawnPoint = player.transform;
    weapon.projectilePrefab = projectile;
    Host.Set(weapon, "pew", player.AddComponent<AudioSource>());
    Host.Set(weapon, "pewpew", new AudioClip { name = "pew" });

    var spawner = Make("Wave Spawner").AddComponent<WaveSpawner>();
    // The two spawn points sit at (-6, 4) and (6, 4), with the boss point between them at (0, 4).
    spawner.spawners = new[] { Make("Spawner 1", x: -6, y: 4).transform, Make("Spawner 2", x: 6, y: 4).transform };
    spawner.bossSpawn = Make("Boss Spawn", x: 0, y: 4).transform;
    spawner.enemyPrefab = enemy.transform;
    spawner.bossPrefab = boss.transform;
    spawner.currentWaveText = Label("Wave Text");
    spawner.sheepsToSpawn = Enumerable.Range(0, 4).Select(wave =>
    {
        var group = Make("Sheep " + (wave + 1));
        // Wave w (from 0) gets 3 + 2w sheep, laid out in rows of five at x = 1 + i % 5, y = -1 - i
        // / 5; wave 3 gives 9 sheep, five at y = -1 (x 1 to 5) and four at y = -2 (x 1 to 4), each
        // with a 0.5 collider and parented under its wave's group object.
        for (int i = 0; i < 3 + 2 * wave; i++) Make("Sheep", "Sheep", 1 + i % 5, -1 - i / 5, 0.5f).transform.parent = group.transform;
        return group;
    }).ToArray();

    // The pen is a 2 by 2 box at (-4, -3), and it needs 3 sheep.
    var pen = Make("Pen", x: -4, y: -3, size: 2).AddComponent<SheepCollector>();
    pen.sheepNeeded = 3;
    pen.scoreText = Label("Score Text");
    pen.waveSpawner = spawner;

    Make("Timer").AddComponent<Timer>().timerText = Label("Timer Text");
    Make("Sheep Counter").AddComponent<SheepCounter>().sheeps = Label("Counter Text");
    Make("Test Hearts").AddComponent<health>().healthZ = hearts;
}

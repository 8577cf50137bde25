/*
 * Builds a small scene by hand and runs it as a console demo. LoadScene clears the engine, creates
 * the HUD, bullet and target templates, gun, spawner, player and water, and fills their private
 * fields by name through Engine.Set. Main then starts the timer and the gun and steps ten
 * simulated seconds, adding score and printing the HUD state once a second. Last, it sends the
 * player's collider into the water.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using static UnityEngine.Engine;

public static class Program
{
    public static void LoadScene()
    {
        Load();
        var hud = new GameObject("HUD");
        // Arguments are evaluated left to right, so the score text is the HUD's first
        // TextMeshProUGUI and the timer's text is the second; GetComponent in Main therefore
        // returns the score text.
        Set(hud.AddComponent<ScoreManager>(), "scoreText", hud.AddComponent<TextMeshProUGUI>());
        hud.AddComponent<Timer>().timerText = hud.AddComponent<TextMeshProUGUI>();
        var bullet = new GameObject("Bullet");
        bullet.AddComponent<Rigidbody>();
        // Templates stay inactive so that Find and Count skip them and only active copies are
        // counted.
        bullet.SetActive(false);
        var gun = new GameObject("Gun");
        var weapon = gun.AddComponent<Weapon>();
        Set(weapon, "bulletPrefab", bullet);
        Set(weapon, "firePoint", new GameObject("FirePoint").transform);
        Set(weapon, "bulletSpeed", 500f);
        Set(weapon, "fireRate", 0.25f);
        Set(weapon, "magazine", 3);
        Set(weapon, "reloadTime", 1f);
        gun.AddComponent<Animator>();
        var sound = gun.AddComponent<RandomSound>();
        Set(sound, "audioClips", new System.Collections.Generic.List<AudioClip> { new() { name = "shot1" }, new() { name = "shot2" } });
        Set(sound, "source", gun.AddComponent<AudioSource>());
        var target = new GameObject("Target");
        target.SetActive(false);
        var spawner = new GameObject("Spawner").AddComponent<Spawner>();
        Set(spawner, "objectToSpawn", target);
        Set(spawner, "spawnPoint", spawner.transform);
        Set(spawner, "m_spawnTime", 2f);
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Player>();
        player.AddComponent<Collider>();
        var water = new GameObject("Water");
        water.AddComponent<AudioSource>();
        water.AddComponent<Water>();
        // A zero step calls Awake and Start on every behaviour without advancing Time.time.
        Step(0);
    }

    /// <summary>
    /// Every GameObject holds exactly one Transform, so this counts the active objects that have
    /// the given name.
    /// </summary>
    public static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name);

    public static void Main()
    {
        LoadScene();
        var hud = GameObject.Find("HUD");
        var gun = GameObject.Find("Gun");
        var shot = gun.GetComponent<AudioSource>();
        hud.GetComponent<Timer>().ResumeTimer();
        gun.GetComponent<Weapon>().StartShooting();
        // 500 steps of 0.02 s simulate ten seconds, and every 50th step marks one second.
        for (int frame = 1; frame <= 500; frame++)
        {
            Step(0.02f);
            if (frame % 50 == 0)
            {
                ScoreManager.instance.AddScore(5);
                System.Console.WriteLine($"{hud.GetComponent<Timer>().timerText.text} {hud.GetComponent<TextMeshProUGUI>().text} bullets {Count("Bullet")}, {shot.clip.name} at {shot.pitch:0.00}, targets {Count("Target")}");
            }
        }
        gun.GetComponent<Weapon>().StopShooting();
        var water = GameObject.Find("Water");
        water.SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
        System.Console.WriteLine($"player gone: {GameObject.Find("Player") == null}, water sound: {water.GetComponent<AudioSource>().isPlaying}");
    }
}

/*
 * xUnit tests that rebuild the example scene, drive it with Engine.Step and check weapon firing
 * and reloading, spawner repetition, the timer, the score singleton and the water trigger. Each
 * test reloads the scene first, and Engine.Load destroys earlier objects and resets Time.time, so
 * every test starts from a fresh scene at time zero.
 */
using TMPro;
using UnityEngine;
using Xunit;
using static Program;
using static UnityEngine.Engine;

public class GameTests
{
    /// <summary>
    /// Rebuilds the whole scene and returns the active object with the given name.
    /// </summary>
    private static GameObject Load(string name)
    {
        LoadScene();
        return GameObject.Find(name);
    }

    [Fact]
    public void WeaponFiresReloadsAndStops()
    {
        var gun = Load("Gun");
        gun.GetComponent<Weapon>().StartShooting();
        Assert.Equal("startShooting", gun.GetComponent<Animator>().lastTrigger);
        // These are the bullet counts expected after each 0.25 s step. Three shots empty the
        // magazine of 3 set in LoadScene, the count holds through the 1 s reload, and then firing
        // resumes.
        foreach (int fired in new[] { 1, 2, 3, 3, 3, 3, 3, 4 })
        {
            Step(0.25f);
            Assert.Equal(fired, Count("Bullet"));
        }
        var bullet = GameObject.Find("Bullet").GetComponent<Rigidbody>();
        Assert.Null(bullet.transform.parent);
        // A bulletSpeed of 500 times the stub's fixed forward of (0, 0, 1) gives (0, 0, 500).
        Assert.Equal(new Vector3(0, 0, 500), bullet.force);
        var shot = gun.GetComponent<AudioSource>();
        Assert.True(shot.isPlaying && shot.clip != null);
        Assert.InRange(shot.pitch, 0.9f, 1.1f);
        gun.GetComponent<Weapon>().StopShooting();
        Step(2);
        Assert.Equal("endShooting", gun.GetComponent<Animator>().lastTrigger);
        Assert.Equal(4, Count("Bullet"));
    }

    [Fact]
    public void SpawnerRepeatsUntilInactive()
    {
        var spawner = Load("Spawner");
        // Steps at most six times by 0.5 s, three seconds in all, until the first Target appears;
        // LoadScene sets the spawn time to 2 s.
        for (int i = 0; i < 6 && Count("Target") == 0; i++)
        {
            Step(0.5f);
        }
        Assert.Equal(spawner.transform, GameObject.Find("Target").transform.parent);
        Step(1.5f);
        Assert.Equal(1, Count("Target"));
        Step(0.5f);
        // The 0.5 s step above completes the 2 s gap, so a second Target appears first.
        // Deactivating the spawner then makes Step drop its coroutines, and the count stays at 2.
        spawner.SetActive(false);
        Step(2);
        Assert.Equal(2, Count("Target"));
    }

    [Fact]
    public void TimerCountsWhileResumed()
    {
        var timer = Load("HUD").GetComponent<Timer>();
        Step(1);
        timer.ResumeTimer();
        // 125.7 s floors to 125 s, which is 2 minutes 5 seconds, or "02:05". The steps before
        // Resume and after Pause must not add to it.
        Step(125.7f);
        timer.PauseTimer();
        Step(1);
        Assert.Equal("02:05", timer.timerText.text);
        timer.ResumeTimer();
        timer.ResetTimer();
        Step(1);
        Assert.Equal(0, timer.GetElapsedTime());
    }

    [Fact]
    public void ScoreAddsUpResetsAndStaysSingle()
    {
        var text = Load("HUD").GetComponent<TextMeshProUGUI>();
        var score = ScoreManager.instance;
        score.AddScore(5);
        score.AddScore(10);
        Assert.Equal("Score: 15", text.text);
        score.ResetScore();
        Assert.Equal("Score: 0", text.text);
        // The copy gets Awake on the next Step, and the test expects it to destroy its own object.
        new GameObject("Copy").AddComponent<ScoreManager>();
        Step(0);
        Assert.Null(GameObject.Find("Copy"));
    }

    [Fact]
    public void WaterKillsOnlyThePlayer()
    {
        var water = Load("Water");
        water.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
        water.SendMessage("OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
        Assert.Null(GameObject.Find("Player"));
        Assert.True(water.GetComponent<AudioSource>().isPlaying);
    }
}

/*
 * Checks the game through the stubbed frame loop: each test starts from a freshly loaded scene 0,
 * steers it by holding keys for counted frames and fakes collisions with tagged objects.
 * Assertions read the rocket's transform, the engine audio flag and the particle systems that
 * Levels.Build registered by field name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test begins from a reloaded level, though
    /// the static Time.time keeps counting up across tests.
    /// </summary>
    public Tests()
    {
        Movement.possiblity = true;
        Levels.Load();
    }

    static bool Playing(string flame) => ((ParticleSystem)Levels.Fields[flame]).isPlaying;
    static void Hit(string tag) => Player.Collide(Levels.Rocket, new GameObject { tag = tag });
    static int Level => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void Flying()
    {
        var rocket = Levels.Rocket.transform;
        Levels.Hold(30, KeyCode.A);
        Assert.True(rocket.eulerAngles.y > 44 && Playing("Pr_Lthrust"));
        Levels.Hold(30, KeyCode.Space);
        Assert.True(rocket.position.x > 1 && Playing("Pr_thrust") && Movement.Au.isPlaying && !Playing("Pr_Lthrust"));
        Levels.Hold(30, KeyCode.D);
        Assert.True(rocket.eulerAngles.y < 1 && Playing("Pr_Rthrust") && !Playing("Pr_thrust") && !Movement.Au.isPlaying);
    }

    [Fact]
    public void Collisions()
    {
        var rocket = Levels.Rocket;
        Hit("Respawn");
        Levels.Hold(1, KeyCode.Space);
        Assert.True(Movement.Au.isPlaying);
        Hit("Rock");
        Assert.True(Playing("Pr_crash") && !Movement.Au.isPlaying);
        // The crash reload lands between 120 and 122 frames after the hit, about two seconds at 60
        // frames per second; the rocket object changes only when Player.Load runs.
        Levels.Hold(119, KeyCode.Space);
        Assert.True(rocket == Levels.Rocket && !Movement.Au.isPlaying);
        Levels.Hold(3, KeyCode.Space);
        Assert.True(rocket != Levels.Rocket && Movement.Au.isPlaying && Level == 0);
        Hit("Finish");
        Hit("Rock");
        Assert.True(Playing("Pr_succes") && !Playing("Pr_crash"));
        Levels.Hold(121);
        Assert.Equal(1, Level);
    }

    [Fact]
    public void DebugKeys()
    {
        var rocket = Levels.Rocket;
        Levels.Hold(1, KeyCode.C);
        Hit("Rock");
        Levels.Hold(121);
        Assert.Same(rocket, Levels.Rocket);
        Levels.Hold(1, KeyCode.C);
        Hit("Rock");
        Assert.True(Playing("Pr_crash"));
        Levels.Hold(1, KeyCode.L);
        Assert.Equal(1, Level);
    }

    [Fact]
    public void MovingObstacles()
    {
        var obstacle = Levels.Obstacle.transform;
        var start = obstacle.position.z;
        // Records z after each of 120 frames, two seconds at the fixed step, expecting the
        // obstacle to sweep from its start to start plus MoveVector.z, to one decimal place.
        var positions = Enumerable.Range(0, 120).Select(frame => { Levels.Hold(1); return obstacle.position.z; }).ToList();
        Assert.Equal(start, positions.Min(), 1);
        Assert.Equal(start + ((Vector3)Levels.Fields["MoveVector"]).z, positions.Max(), 1);
    }
}

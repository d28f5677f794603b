// Plays the host's part: builds the level scenes and drives the frame loop from typed lines.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

Levels.Load();
for (string line; (line = Console.ReadLine()) != null;)
{
    // A line is either "hit" and a tag, or key names ending in a frame count: "Space A 30" holds
    // Space and A for 30 frames, and "wait 5" holds nothing for 5.
    var words = line.Split(' ');
    if (words[0] == "hit") Player.Collide(Levels.Rocket, new GameObject { tag = words[1] });
    else Levels.Hold(int.Parse(words[^1]), words[..^1].Where(word => word != "wait").Select(Enum.Parse<KeyCode>).ToArray());
    var rocket = Levels.Rocket.transform;
    Console.WriteLine($"level {SceneManager.GetActiveScene().buildIndex} rocket {rocket.position} turned {rocket.eulerAngles.y:0} engine {Movement.Au.isPlaying} obstacle {Levels.Obstacle.transform.position}");
}

public static class Levels
{
    public static GameObject Rocket, Obstacle;
    public static Dictionary<string, object> Fields;

    /// <summary>
    /// Every non-public field of the three behaviours whose name is a key in Fields is set by
    /// reflection; ParticleSystem and AudioClip fields first get a fresh object stored under their
    /// own name, so callers can find them later by that name.
    /// </summary>
    public static void Build()
    {
        Fields = new() { ["UpwardThrust"] = 20f, ["RotationalThrust"] = 90f, ["MoveVector"] = new Vector3(0, 0, 2) };
        Rocket = new GameObject();
        Rocket.AddComponent<Rigidbody>();
        Rocket.AddComponent<AudioSource>();
        Obstacle = new GameObject();
        Obstacle.transform.position = new Vector3(0, 0, 5);
        foreach (var component in new MonoBehaviour[] { Rocket.AddComponent<Movement>(), Rocket.AddComponent<CollisionReg>(), Obstacle.AddComponent<Oscillation>() })
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(ParticleSystem)) Fields[field.Name] = new ParticleSystem();
                if (field.FieldType == typeof(AudioClip)) Fields[field.Name] = new AudioClip { name = field.Name };
                if (Fields.TryGetValue(field.Name, out var value)) field.SetValue(component, value);
            }
    }

    /// <summary>
    /// Builds scene 0 and runs each behaviour's Start before the first typed line is read.
    /// </summary>
    public static void Load()
    {
        // Both build indices share one builder, so level 1 is a fresh copy of level 0.
        Player.scenes = new Action[] { Build, Build };
        Player.Load(0);
    }

    public static void Hold(int frames, params KeyCode[] keys)
    {
        Input.held = keys;
        for (int frame = 0; frame < frames; frame++) Player.Frame();
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reacts by tag: "Respawn" only logs, "Finish" loads the next level, and any other tag, none
/// included, crashes and reloads this level.
/// </summary>
public class CollisionReg : MonoBehaviour
{
    // Start is called before the first frame update
    private Movement move;
    [SerializeField] AudioClip success;
    [SerializeField] AudioClip crash;
    /// <summary>
    /// Set when a crash or finish starts and never cleared here, so later hits do nothing until a
    /// scene load makes a fresh object.
    /// </summary>
    private bool transitioning = false;
    private bool Collisiontoggle = true;
    private AudioSource Audi;
    private Rigidbody rb;
    [SerializeField] ParticleSystem Pr_succes;
    [SerializeField] ParticleSystem Pr_crash;
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        Audi = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        DebugKeys();
    }

    private void OnCollisionEnter(Collision other) {
        if (Collisiontoggle) { CollisionStateMachine(other); }
    }

    void DebugKeys()
    {
        if (Input.GetKey(KeyCode.L))
        {
            NextLevel();
        }
        // GetKey is true every frame C is down, so holding it an even number of frames leaves
        // collisions unchanged.
        if (Input.GetKey(KeyCode.C))
        {
            Collisiontoggle = !Collisiontoggle;
        }

    }

    void CollisionStateMachine(Collision other)
    {
        switch (other.gameObject.tag)
        {
            case "Respawn":
                Debug.Log("Respawn");
                break;
            case "Finish":
                if (transitioning == false)
                {
                    Finish();
                }
                break;
            default:
                if (transitioning == false)
                {
                    Crash();
                }
                break;
        }
    }
    void Crash()
    {
        Pr_crash.Play();
        Movement.possiblity = false;
        Movement.Au.Stop();
        Audi.PlayOneShot(crash);
        Invoke("ReloadLevel", 2f);
        Invoke("EnableMovement", 2f);
        transitioning = true;

    }
    void Finish()
    {
        Pr_succes.Play();
        Movement.possiblity = false;
        Audi.PlayOneShot(success);
        Invoke("NextLevel", 2f);
        Invoke("EnableMovement", 2f);
        transitioning = true;
    }
    void ReloadLevel()
    {
        int currentScene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(currentScene);
    }
    private void NextLevel()
    {
        int nextScene = SceneManager.GetActiveScene().buildIndex + 1;
        SceneManager.LoadScene(nextScene);
    }

    void EnableMovement()
    {
        Movement.possiblity = true;

    }

}

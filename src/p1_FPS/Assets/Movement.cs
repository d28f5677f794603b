/*
 * Reads keyboard input every frame and drives this object's Rigidbody. Holding Space pushes it
 * along its local z axis, with thrust particles and looping audio. A or D turns it about its local
 * up axis, with side particles. Update does any of this only while the static possiblity flag is
 * true, and that flag is shared by all instances.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    // Start is called before the first frame update/
    private Rigidbody rb;
    public static AudioSource Au;
    /// <summary>
    /// When false, Update skips both handlers, so running particles and audio are not stopped.
    /// </summary>
    public static bool possiblity = true;
    [SerializeField] private float RotationalThrust;
    [SerializeField] private float  UpwardThrust;
    [SerializeField] ParticleSystem Pr_thrust;
    [SerializeField] ParticleSystem Pr_Lthrust;

    [SerializeField] ParticleSystem Pr_Rthrust;



    void Start()
    {

        rb = GetComponent<Rigidbody>();
        Au = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (possiblity)
        {
            AddThrust();
            AddRotation();
        }
    }


    void AddThrust()
    {

        if (Input.GetKey(KeyCode.Space))
        {
            Start_Thrust();
        } else { Stop_Thrust(); }

    }
    void Stop_Thrust()
    {
        Pr_thrust.Stop();
        Au.Stop();
    }
    void Start_Thrust()
    {

        if (Pr_thrust.isPlaying == false)
        {
            Pr_thrust.Play();
        }
        // Scaling by deltaTime makes the push grow with frame length, so thrust per second stays
        // the same across frame rates.
        rb.AddRelativeForce(0f, 0f, UpwardThrust * Time.deltaTime);
        if (Au.isPlaying == false)
        {
            Au.Play();
        }
    }

    void AddRotation() {

        // A is checked first, so it wins when both keys are held.
        if (Input.GetKey(KeyCode.A)) {
            LeftRotation();
        }
        else if (Input.GetKey(KeyCode.D))
        {
            RightRotation();
        }
        else {
            StopRotation();
        }
    }
    void StopRotation( )
    {
        Pr_Lthrust.Stop();
        Pr_Rthrust.Stop();
    }

    void RightRotation()
    {
        if (Pr_Rthrust.isPlaying == false)
        {
            Pr_Rthrust.Play();
        }
        // The negated value reverses the turn direction.
        Rotation(-RotationalThrust);
    }

    void LeftRotation()
    {
        if (Pr_Lthrust.isPlaying == false)
        {
            Pr_Lthrust.Play();
        }
        Rotation(RotationalThrust);
    }


    void Rotation( float RotationalThrust )
    {
        // Rigidbody rotation is frozen only around the manual Rotate call and released right
        // after.
        rb.freezeRotation = true;
        transform.Rotate(Vector3.up *RotationalThrust * Time.deltaTime);
        rb.freezeRotation = false;
    }
   
}

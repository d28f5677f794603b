using UnityEngine;

public class Oscillation : MonoBehaviour
{
    [SerializeField]private float period = 2f;

    // Start is called before the first frame update
    Vector3 StartLocation;
    [SerializeField] Vector3 MoveVector;
    [SerializeField][Range(0, 1)] float MoveFactor;
    const float tau = 2f * Mathf.PI;
    void Start()
    {
        StartLocation = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Guards the division below against a zero or negative period.
        if (period <= Mathf.Epsilon)
        {
            return;
        }
        float cycles = Time.time / period; // continuing growing over time

        float rawsinWave = Mathf.Sin(cycles * tau); //goes from -1 to 1
        Vector3 Offset =  MoveVector * MoveFactor;

        // Maps the wave to 0..1; with period 2 and Time.time 0.5, cycles is 0.25, sine is 1,
        // factor is 1.
        MoveFactor = (rawsinWave + 1f) / 2f;

        transform.position = StartLocation + Offset  ;
    }
}

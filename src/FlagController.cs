using UnityEngine;

/// <summary>
/// The required Rigidbody lets the trigger fire against static colliders.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]

public class FlagController : MonoBehaviour
{
    public int SCORE;

    public FlagController()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider col)
    {
        // Any collider scores, regardless of tag. Destroying the flag keeps it from scoring again
        // later.
        Debug.Log("    OnTrigger Enter ::::: : :  :");
        CarParms.Instance.ShowScore(SCORE);
        Destroy(gameObject);
    }
}

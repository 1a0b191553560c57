using UnityEngine;

/// <summary>
/// A bullet: it moves forward and removes itself after its lifetime.
/// </summary>
public class Shoot : MonoBehaviour
{
    public float speed = 60f;
    public float lifetime = 1f;

    void Start()
    {
        Destroy(gameObject, lifetime);
    }

    void Update()
    {
        transform.position = transform.position + new Vector3(0f, 0f, speed * Time.deltaTime);
    }
}

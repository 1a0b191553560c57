using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset from its target; with no target it stays where it is.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;
    public Vector3 offset = new Vector3(0f, 3f, -6f);
    private Transform target;

    void Awake()
    {
        Instance = this;
    }

    void LateUpdate()
    {
        if (target)
            transform.position = target.position + offset;
    }

    public void SetCamera(Transform target)
    {
        this.target = target;
    }
}

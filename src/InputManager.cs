using UnityEngine;

/// <summary>
/// The car's controls: the device's tilt, and the on-screen left and right buttons, which call
/// the press and release handlers.
/// </summary>
public class InputManager : MonoBehaviour
{
    public static InputManager Instance;
    private bool leftPressed;
    private bool rightPressed;

    void Awake()
    {
        Instance = this;
    }

    public float GetAccelerometer()
    {
        return Input.acceleration.x;
    }

    public bool GetLeftPressed()
    {
        return leftPressed;
    }

    public bool GetRightPressed()
    {
        return rightPressed;
    }

    public void LeftButtonPress()
    {
        leftPressed = true;
    }

    public void LeftButtonReleased()
    {
        leftPressed = false;
    }

    public void RightButtonPress()
    {
        rightPressed = true;
    }

    public void RightButtonReleased()
    {
        rightPressed = false;
    }
}

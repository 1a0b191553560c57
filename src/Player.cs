/*
 * Drives the player car each frame while GameManager is in GAME_PLAY. It fires the gun, builds a
 * per-frame displacement from tilt or left/right input, clamps it at the road edges, adds gravity
 * and forward speed, and moves the CharacterController. Turbo mode in LevelManager turns on the
 * exhaust particles and raises engine pitch and volume. The pickup methods, called by
 * PlayerHitScanner, change LevelManager's timer or coin count and spawn a floating Warner label at
 * the hit point.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	   
   public CharacterController controller;
   public AudioSource engineSource;
   public ParticleSystem[] systems;
   public GameObject warner_red;
   public GameObject warner_green;
   public GameObject warner_yellow;

  
   
   public float torqueAcceleration = 32f;
   public float velocity;
   public float maxrotor = 10f;
   public float limit = 4.5f;
		
   
   private Vector3 linearVector;
   

   public GameObject[] F_Wheels = new GameObject[2];
    public float wheelAcceleration = 10f;

    public bool isFire = false;
	public enum WheelRotator
	{
		X,
		Y,
		Z
	}
	public WheelRotator wheelDirection  = new WheelRotator();
  private  Vector3 wheelSpeed;

  public Shoot shooter;
  public MachineGun machineGun;
  public WeaponController gun;
   public GameObject gunGameobject;


    /// <summary>
    /// Exhaust particles start off; only TURBO mode turns them on.
    /// </summary>
    void Awake()
    {
        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = false;
        }
    }

    // Use this for initialization
    void Start () {

        // The WeaponController is looked up among the children only when a gun object is assigned;
        // otherwise gun keeps whatever the inspector set.
        if (gunGameobject != null)
        {
            this.gun = this.transform.GetComponentInChildren(typeof(WeaponController)).GetComponent<WeaponController>();
        }
	}
   

	
	// Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.activeState == GameManager.State.GAME_PLAY)
        {

            Fire();
            // Reset each frame, so gravity is one step of g times dt per frame rather than a
            // growing fall speed, e.g. -9.81 × 0.02 = -0.196 units.
            linearVector = Vector3.zero;
            // Tilt wins over the buttons. A button step is torqueAcceleration times dt plus 2,
            // e.g. 32 × 0.02 + 2 = 2.64 units in one frame. Left moves +x and right moves -x.
            if (InputManager.Instance.GetAccelerometer() != 0)
            {
                linearVector.x = torqueAcceleration * InputManager.Instance.GetAccelerometer() * Time.deltaTime;
            }
            else if (InputManager.Instance.GetLeftPressed() == true)
            {
                linearVector.x += torqueAcceleration * Time.deltaTime + 2;
            }
            else if (InputManager.Instance.GetRightPressed() == true)
            {
                linearVector.x -= torqueAcceleration * Time.deltaTime + 2;
            }
            // Only movement further outward is cancelled, so a car past the limit can still steer
            // back. The test uses the position before this frame's move, so the car can end up one
            // step beyond the limit.
            if (linearVector.x > 0)
            {
                if (transform.position.x > limit)
                {
                    linearVector.x = 0;
                }
            }
            if (linearVector.x < 0)
            {
                if (transform.position.x < (-limit))
                {
                    linearVector.x = 0;

                }
            }

            linearVector.y += Physics.gravity.y * Time.deltaTime;
            linearVector.z = velocity * Time.deltaTime;
            controller.Move(linearVector);
            PlayCarSound();

            if (LevelManager.Instance.levelmode == LevelManager.LevelMode.NORMAL)
            {
                foreach (ParticleSystem ps in systems)
                {
                    ps.enableEmission = false;
                }

                if (engineSource)
                    engineSource.pitch = 0.825f;
                if (engineSource)
                    engineSource.volume = 0.52f;
            }
            else if (LevelManager.Instance.levelmode == LevelManager.LevelMode.TURBO)
            {
                foreach (ParticleSystem ps in systems)
                {
                    ps.enableEmission = true;
                }

                if (engineSource)
                    engineSource.pitch = 1.15f;
                if (engineSource)
                    engineSource.volume = 0.64f;

            }

            // Only the axis named by wheelDirection spins, at wheelAcceleration times 100 degrees
            // per second, e.g. 10 × 100 × 0.02 = 20 degrees per frame.
            wheelSpeed = new Vector3(
                               (wheelDirection == WheelRotator.X) ? (wheelAcceleration * 100f) * Time.deltaTime : 0,
                               (wheelDirection == WheelRotator.Y) ? (wheelAcceleration * 100f) * Time.deltaTime : 0,
                               (wheelDirection == WheelRotator.Z) ? (wheelAcceleration * 100f) * Time.deltaTime : 0
                           );




            foreach (GameObject wheel in F_Wheels)
            {

                if (wheel)
                    wheel.transform.Rotate(wheelSpeed, Space.Self);
            }
        }
        else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.PAUSE)
        {
            StopCarSound();
        }
        else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
        {
            // These branches read LevelManager.levelstate, not GameManager's state. This one runs
            // every frame while the level stays in GAMEOVER, re-parking the car and clearing the
            // camera target each time.
            StopCarSound();
            Deactivate();
        }

    }

    public void ApplyDamage(Vector3 position)
    {

        // A crash costs 4 seconds of checktime; there is no lower bound here.
        LevelManager.Instance.checktime -= 4f;
        GameObject wobj_red = Instantiate(warner_red,position,Quaternion.identity)as GameObject;
        Warner warner = wobj_red.GetComponent<Warner>();
        warner.SetScreen(position,"CRASH!");

    }

    public void AddClock(Vector3 position)
    {
        LevelManager.Instance.checktime += 10f;
        // Capped at 30, e.g. 25 + 10 = 35 becomes 30.
        if (LevelManager.Instance.checktime > 30) LevelManager.Instance.checktime = 30;


        GameObject wobj_green = Instantiate(warner_green, position, Quaternion.identity) as GameObject;
        Warner warner = wobj_green.GetComponent<Warner>();
        warner.SetScreen(position, "+GAS");
    }

    public void AddCoin(Vector3 position)
    {
        // A coin adds 25 and AddSack below adds 100; each label's text matches its amount.
        LevelManager.Instance.coin_count += 25;

        GameObject wobj_yellow = Instantiate(warner_yellow, position, Quaternion.identity) as GameObject;
        Warner warner = wobj_yellow.GetComponent<Warner>();
        warner.SetScreen(position, "+25p");
    }

    public void AddSack(Vector3 position)
    {
        LevelManager.Instance.coin_count += 100;

        GameObject wobj_yellow = Instantiate(warner_yellow, position, Quaternion.identity) as GameObject;
        Warner warner = wobj_yellow.GetComponent<Warner>();
        warner.SetScreen(position, "+100p");
    }

    public void PlayCarSound()
    {

    }

    public void StopCarSound()
    {
        if (engineSource)
        {
            engineSource.Stop();
        }
    }

    public void Activate()
    {
        CameraFollow.Instance.SetCamera(transform);
        // Places the car at the start point and makes the camera follow it. Deactivate reverses
        // both and parks the car at x 100.
        transform.position = new Vector3(0, -1, -5f);
    }

    public void Deactivate()
    {
		CameraFollow.Instance.SetCamera(null);
		transform.position = new Vector3(100f, 0, 0);
    }


    public void Fire()
    {
        // Fire is attempted every gameplay frame, but it needs both a gun and isFire.
        if(gun && isFire)
        gun.LaunchWeapon();
    }

}

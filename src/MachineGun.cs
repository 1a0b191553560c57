/// <summary>
/// The gun on the car.
/// </summary>
public class MachineGun : WeaponController
{
}

// Stand-in for the car-controller asset's settings: the one instance and its two steering flags.
public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

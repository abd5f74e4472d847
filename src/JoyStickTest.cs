/// <summary>
/// The lean control chosen: when activated, RBike leans by the finger's drag on LeanJoyStick.
/// </summary>
public class JoyStickTest
{
	public static bool joystickActivated = false;
}

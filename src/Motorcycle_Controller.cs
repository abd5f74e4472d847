/// <summary>
/// Set while the bike has crashed; the pause button is hidden then.
/// </summary>
public static class Motorcycle_Controller
{
	public static bool crash;
}

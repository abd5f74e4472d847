/// <summary>
/// The level being built or played: its sky, its end distance and its creator.
/// </summary>
public static class Menu
{
	public static int skyboxnumber;
	public static int lvldistance;
	public static string _playername;
}

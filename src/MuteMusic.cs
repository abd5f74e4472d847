/// <summary>
/// Whether the player has muted the music; resuming keeps the volume at 0 while it is set.
/// </summary>
public static class MuteMusic
{
	public static bool IsMute;
}

/// <summary>
/// Set once the finish is reached; the level timer stops showing then.
/// </summary>
public static class Finishblast
{
	public static bool isfinished;
}

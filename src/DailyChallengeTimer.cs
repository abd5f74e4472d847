/// <summary>
/// Whether today's daily challenge is still open.
/// </summary>
public static class DailyChallengeTimer
{
	public static bool DailyChallangeActive = true;
}

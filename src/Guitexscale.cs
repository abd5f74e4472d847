/// <summary>
/// Ratios that scale a GUITexture designed for a 1280x720 screen to the screen's width:
/// inset = Screen.width/ydashval by Screen.width/zval.
/// </summary>
public static class Guitexscale
{
	public static float ydashval, zval;

	public static void buttoncalculations(float width, float height, float designwidth, float designheight)
	{
		ydashval = designwidth / width;
		zval = designwidth / height;
	}
}

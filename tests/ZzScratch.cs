using UnityEngine;
using Xunit;
public class ZzScratch
{
	[Fact]
	public void Ride()
	{
		World.Fresh();
		PlayerPrefs.SetString("playfabuserName", "bob123");
		Menu.lvldistance = 1;
		Host.LoadScene("Splash");
		Host.Frame();
		Host.LoadScene("LevelEditor");
		Host.Run(0.6f);
		Host.Tap(Host.Find("RideButton"));
		Host.Run(0.2f);
		System.Console.WriteLine("bike " + RBike.obj.transform.position + " cam " + Camera.main.transform.position + " fwd " + Host.Find("ForwardInput").transform.position);
		Vector2 p = RBike.obj.UICamera.WorldToScreenPoint(Host.Find("ForwardInput").transform.position);
		System.Console.WriteLine("pt " + p + " main " + Host.ScreenPointOf(Host.Find("ForwardInput")));
		for (int i = 0; i < 8; i++) { Host.Hold(p, 1f); System.Console.WriteLine("bike " + RBike.obj.transform.position + " end " + Host.Find("LevelComplete_End").transform.position + " done " + LevelEditorController.isLevelCompleted); }
	}
}

using UnityEngine;

// Registers, for each scene that the game loads, the builder that creates its objects.
public static class Scenes
{
	// The first scene: the splash (Premenu).
	public const string First = "Splash";

	public static void RegisterAll()
	{
		MenuScenes.Register();
		GameScene.Register();
		EditorScenes.Register();
		LegacyScenes.Register();
	}
}

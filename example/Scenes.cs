/*
 * Registers the scenes Host can load: the menu at index 0 and episodes 1 to 3, from either the
 * classic set or the current one, which also adds a training scene at 4.
 */
using UnityEngine;

public static class Scenes
{
	public static void Register(bool classic)
	{
		if (classic)
		{
			Host.RegisterScene(0, "menu", ClassicScenes.Menu);
			for (int i = 1; i <= 3; i++)
			{
				int n = i;
				Host.RegisterScene(n, "episode" + n, () => ClassicScenes.Episode(n));
			}
			return;
		}
		Host.RegisterScene(0, "menuScene", MenuScene.Build);
		for (int i = 1; i <= 3; i++)
		{
			int n = i;
			Host.RegisterScene(n, "episode" + n, () => GameScenes.Episode(n));
		}
		Host.RegisterScene(4, "testiauto9TestDrive", GameScenes.Training);
	}
}

/*
 * Holds shared helpers for the scene builders; each makes one object, configures it and returns
 * it, so a call can sit inside a field assignment. Prefab and Icon pass their object to
 * Host.MakePrefab, and Sound attaches an AudioSource with a clip named after the object. CoinShop
 * assembles the shop window from icons its scene supplies plus bullet icons, arrow textures and a
 * purchase sound of its own.
 */
using UnityEngine;

/// <summary>What the scene builders share: prefabs, blank placeholders, and the coin shop window.</summary>
public static class Parts
{
	public static GameObject Prefab(GameObject go)
	{
		// Returns the object it was given, so creating, marking and assigning fit in one
		// expression.
		Host.MakePrefab(go);
		return go;
	}

	public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		// Coordinates are local to the parent; calls that omit them put the child at the parent's
		// origin.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Each call makes a new 64x64 texture, so two calls with one name give two textures.
	/// </summary>
	public static Texture2D Tex(string name) => new Texture2D(64, 64) { name = name };

	public static GameObject Sound(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		return go;
	}

	/// <summary>A GUITexture prefab of that size in pixels; the scripts place it.</summary>
	public static GUITexture Icon(string name, float w = 0, float h = 0)
	{
		GameObject go = new GameObject(name);
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = Tex(name);
		// w and h default to 0, which gives a zero-size inset.
		t.pixelInset = new Rect(0, 0, w, h);
		Host.MakePrefab(go);
		return t;
	}

	/// <summary>The coin shop window prefab (ostosIkkuna), with the weapon icons of its scene.</summary>
	public static GameObject CoinShop(GUITexture tommygun, GUITexture machinegun, GUITexture shotgun, GUITexture mortar, GUITexture coins, GameObject klick)
	{
		GameObject go = new GameObject("ostosIkkuna");
		ostosIkkuna o = go.AddComponent<ostosIkkuna>();
		o.skin = new GUISkin { name = "ostosSkin" };
		o.naytto_tommygun = tommygun;
		o.naytto_machinegun = machinegun;
		o.naytto_shotgun = shotgun;
		o.naytto_mortar = mortar;
		// The bullet icons are made anew at 150x75 on every call, so each scene's shop has its
		// own.
		o.naytto_tommygunBullet = Icon("naytto_tommygunBullet", 150, 75);
		o.naytto_machinegunBullet = Icon("naytto_machinegunBullet", 150, 75);
		o.naytto_shotgunBullet = Icon("naytto_shotgunBullet", 150, 75);
		o.naytto_mortarBullet = Icon("naytto_mortarBullet", 150, 75);
		o.naytto_coins = coins;
		o.iconArrowRight = Tex("iconArrowRight");
		o.iconArrowLeft = Tex("iconArrowLeft");
		o.iconArrowUp = Tex("iconArrowUp");
		o.iconArrowDown = Tex("iconArrowDown");
		o.ostosAani = Prefab(Sound("ostosAani"));
		o.klickAani = klick;
		return Prefab(go);
	}
}

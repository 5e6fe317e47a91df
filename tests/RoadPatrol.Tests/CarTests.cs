using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : Play
{
	static void Dump(string tag)
	{
		File.AppendAllText("/tmp/cpx/out.txt", "== " + tag + " ts=" + Time.timeScale + " lvl=" + Application.loadedLevelName + "\n" + string.Join("\n", Host.Drawn.Select(d => d.ToString())) + "\n");
	}

	[Fact]
	public void Explore()
	{
		File.WriteAllText("/tmp/cpx/out.txt", "");
		Start(0, ("tie_highwaygasLkm", 4), ("pisteet", 777));
		Do("click Episode 1", "click E1/4", "frames 2");
		Dump("ep1");
		var car = Script<liikutaAutosIxberel>("L200-FBX_oma");
		Do("trigger bensaAsema L200-FBX_oma", "frames 2");
		Dump("gas1");
		File.AppendAllText("/tmp/cpx/out.txt", $"gasLkm={PlayerPrefs.GetInt("tie_highwaygasLkm")} damage={car.damage}\n");
		Do("hit enemy_gunu1 L200-FBX_oma");
		File.AppendAllText("/tmp/cpx/out.txt", $"damage={car.damage} phase={car.phase}\n");
		Do("key O");
		Dump("pause");
		Do("click Help");
		Dump("help");
	}
}

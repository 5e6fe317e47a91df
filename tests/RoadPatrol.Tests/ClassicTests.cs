/*
 * Drives the classic scene set (the base(true) call registers it) through the shared Play helpers.
 * Each test seeds PlayerPrefs integers, loads a scene by index and sends text commands through Do.
 * It then checks PlayerPrefs, the loaded level, drawn GUI items and component fields. Auto and
 * Active look their objects up by name on every read, so after a reload they reach the new objects
 * and not the ones that were destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClassicTests : Play
{
	/// <summary>
	/// Passing true makes Scenes.Register load the classic scenes; the Play constructor also resets
	/// the host, sets an 800x480 screen and gives each instance its own prefs folder.
	/// </summary>
	public ClassicTests() : base(true) { }

	/// <summary>
	/// Unity adds "(Clone)" to the names of instantiated copies, so the car is found under its
	/// spawned name.
	/// </summary>
	const string CarName = "L200-FBX_oma(Clone)";
	/// <summary>
	/// This is evaluated anew on each access, which is what lets the wrecked-car test compare the
	/// old script with the reloaded one.
	/// </summary>
	static LiikutaAutoa Auto => Script<LiikutaAutoa>(CarName);
	/// <summary>
	/// activeSelf reports the object's own flag, ignoring whether its parents are active.
	/// </summary>
	static bool Active(string name) => Host.FindAny(name).activeSelf;

	[Fact]
	public void Loader_menu_starts_a_new_game_and_Level_1_loads_episode_1()
	{
		// Non-zero values are seeded so that the reset done by the new-game button can be seen;
		// the label first reads tieIndex=4 liittymaan=2.
		Start(0, ("index", 4), ("liittymaCount", 2));
		Assert.True(Shows("Matka=0 tieIndex=4 liittymaan=2"));
		// One frame lets the GUI redraw the label with the cleared values.
		Do("click Aloita uusi peli", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("index"));
		Assert.Equal(0, PlayerPrefs.GetInt("liittymaCount"));
		Assert.Equal(11f, PlayerPrefs.GetFloat("valox"));
		Assert.True(Shows("Matka=0 tieIndex=0 liittymaan=0"));
		Do("click Level 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, "tie_highway(Clone)")]
	[InlineData(2, "tie_kaupunki(Clone)")]
	[InlineData(3, "tie_motherShip(Clone)")]
	public void Each_episode_spawns_its_own_road_at_the_origin(int episode, string road)
	{
		Start(episode);
		GameObject tie = Host.FindAny(road);
		Assert.NotNull(tie);
		Assert.Equal(Vector3.zero, tie.transform.position);
		// The predicate must match exactly one of the three names, so an episode spawns its own
		// road and neither of the other two.
		Assert.Single(new[] { "tie_highway(Clone)", "tie_kaupunki(Clone)", "tie_motherShip(Clone)" }, n => Host.FindAny(n) != null);
	}

	[Fact]
	public void Episode_2_level_window_loads_the_chosen_level()
	{
		Start(0, ("tie_kaupunkiseqInd", 0), ("tie_kaupunkilkmInd", 2));
		Do("click Episode 2", "frames 1");
		Assert.Equal("Button", Drawn("E2/3").Kind);
		Do("click E2/3");
		Assert.Equal(2, Application.loadedLevel);
		// valittuTaso on the Yhteisalue clone carries the clicked level number into the loaded
		// scene.
		Assert.Equal(3, Script<Yhteisalue>("Yhteisalue(Clone)").valittuTaso);
	}

	[Fact]
	public void Options_window_saves_difficulty_and_graphics()
	{
		Start(0);
		Do("click Options", "frames 1");
		Assert.Equal("Window", Drawn("Options").Kind);
		// The raw coordinate click follows High; after both clicks the expected values are
		// graphics 2 and difficulty 1, in PlayerPrefs and in the Yhteisalue fields alike.
		Do("click High", "click 145 145");
		Assert.Equal(2, PlayerPrefs.GetInt("graphics"));
		Assert.Equal(1, PlayerPrefs.GetInt("difficulty"));
		Yhteisalue yleis = Script<Yhteisalue>("Yhteisalue(Clone)");
		Assert.Equal((1, 2), (yleis.difficulty, yleis.graphics));
	}

	[Fact]
	public void Level_grid_has_buttons_up_to_the_saved_level_and_boxes_after_it()
	{
		Start(0, ("tie_highwayseqInd", 1), ("tie_highwaylkmInd", 2), ("tie_highwaygasLkm", 9));
		Do("click Episode 1", "frames 1");
		// With gasLkm 9, E1/9 starts off-screen and is not drawn until the touch drag from x 700
		// to x 0 scrolls the grid left.
		Assert.Null(Drawn("E1/9"));
		Do("touch 700 200 Began", "touch 0 200 Moved");
		Assert.Equal("Button", Drawn("E1/9").Kind);
		Assert.Equal("Box", Drawn("E1/10").Kind);
		Do("click E1/10", "frames 1");
		// Clicking a locked box leaves loadedLevel at 0, so no level loads.
		Assert.Equal(0, Application.loadedLevel);
		Do("click E1/9");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(9, Script<Yhteisalue>("Yhteisalue(Clone)").valittuTaso);
	}

	[Fact]
	public void Pause_menu_Continue_closes_it_and_Menu_returns_to_the_loader()
	{
		Start(1);
		// Clicks by coordinate at x 400: y 240 is expected to close the pause menu and y 323 to
		// return to the loader.
		Do("click 400 240", "frames 1");
		Assert.Null(Host.FindAny("MenuPause"));
		Assert.Null(Host.FindAny("Kamera2(Clone)"));
		// Reloading gives the second click a fresh pause menu.
		Start(1);
		Do("click 400 323", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Drawn("Loader Menu Screen:800x480"));
	}

	[Theory]
	[InlineData(275, 0, "Pistol(Clone)")]
	[InlineData(358, 1, "Custom(Clone)")]
	[InlineData(442, 2, "Machine(Clone)")]
	[InlineData(525, 3, "Assault(Clone)")]
	public void Weapon_picked_in_the_pause_menu_is_mounted_saved_and_kept_after_a_reload(int x, int ase, string weapon)
	{
		// A different ase is seeded than the one picked (3 when picking 0, else 0), so the mounted
		// weapon really changes and `before` names an object that must vanish.
		Start(1, ("ase", ase == 0 ? 3 : 0));
		string before = Auto.weapon.name;
		// Weapon buttons sit at y 157, about 83 px apart in x.
		Do($"click {x} 157", "frames 1");
		Assert.Null(Host.FindAny(before));
		Assert.Equal(ase, PlayerPrefs.GetInt("ase"));
		Assert.Equal(ase, Auto.ase);
		Transform car = Host.FindAny(CarName).transform;
		// Only direct children of the car whose names end in "(Clone)" count, and exactly one must
		// remain: the chosen weapon.
		Assert.Equal(new[] { weapon }, car.GetComponentsInChildren<Transform>().Where(t => t.parent == car && t.name.EndsWith("(Clone)")).Select(t => t.name));
		// This touch reloads the scene; Auto is read again, so the checks apply to the new car.
		Do("touch 425 455 Began", "frames 1");
		Assert.Equal(ase, Auto.ase);
		Assert.Equal(weapon, Auto.weapon.name);
	}

	[Fact]
	public void Car_drives_on_keys_and_pedals_and_burns_fuel()
	{
		Start(1);
		Assert.Equal(700, Drawn("Poljin_kaasu").Rect.x);
		LiikutaAutoa a = Auto;
		// Holding UpArrow for 100 frames must get the car moving, turn the speed label away from "
		// 0", and burn fuel below 100.
		Do("hold UpArrow", "frames 100");
		Assert.True(a.speed > 1 && a.transform.position.z > 1 && !Shows(" 0"));
		Assert.Equal(a.maxTorque, a.takapyoraOikea.motorTorque);
		Assert.Equal(a.maxTorque, a.etupyoraVasen.motorTorque);
		Assert.True(a.audio.isPlaying);
		Assert.True(a.gasoline < 100);
		Do("release UpArrow", "frames 1");
		Assert.Equal(0, a.takapyoraVasen.motorTorque);
		// A held touch at the lower left (x 50) gives reverse torque and one at the lower right (x
		// 750) gives forward torque.
		Do("touch 50 430 Stationary");
		Assert.Equal(-a.maxTorque, a.takapyoraVasen.motorTorque);
		Do("touch 750 430 Stationary");
		Assert.Equal(a.maxTorque, a.takapyoraVasen.motorTorque);
		Do("key LeftControl");
		Assert.Equal(1, a.gun.particleCount);
		// After b is released, both rear brake torques must be back to 0.
		Do("hold b", "frames 5", "release b", "frames 1");
		Assert.Equal(0, a.takapyoraOikea.brakeTorque + a.takapyoraVasen.brakeTorque);
	}

	[Fact]
	public void Fuel_gauge_light_blinks_only_when_fuel_runs_low()
	{
		Start(1);
		mittari m = Script<mittari>("mittarit");
		// The expected x is 800 * 0.25 / 480 + 0.2 ≈ 0.6167, and mittari2 mirrors it at about
		// -0.6167, both to 4 decimal places.
		Assert.Equal(800 * 0.25f / 480 + 0.2f, m.mittari1.localPosition.x, 4);
		Assert.Equal(-m.mittari1.localPosition.x, m.mittari2.localPosition.x, 4);
		Do("frames 80");
		Assert.False(Active("valo1"));
		Do($"send \"{CarName}\" gasolineUpdate -80");
		List<int> switched = new List<int>();
		// The expected state alternates with the count: an even count waits for valo1 to switch on
		// and an odd count waits for it to switch off. The frames recorded are therefore the on,
		// off and on flips, within at most 200 frames.
		for (int i = 0; switched.Count < 3 && i < 200; i++) { Do("frames 1"); if (Active("valo1") != (switched.Count % 2 == 1)) switched.Add(i); }
		Assert.Equal(3, switched.Count);
		// The gap from the off flip to the next on flip must be 49 to 53 frames.
		Assert.InRange(switched[2] - switched[1], 49, 53);
		Assert.False(Active("valo2"));
		Do($"send \"{CarName}\" gasolineUpdate 100", "frames 60");
		Assert.False(Active("valo1"));
	}

	[Theory]
	[InlineData(10, 500, "")]
	[InlineData(30, 500, "savuValkoinen")]
	[InlineData(50, 450, "savuMusta")]
	[InlineData(70, 400, "savuMustempi")]
	[InlineData(150, 0, "savuValkoinen savuMusta savuMustempi savuTuli savuTuli_loppu")]
	public void Damage_phase_sets_smoke_and_torque_and_repair_clears_them(int damage, int torque, string smoke)
	{
		Start(1);
		string[] all = { "savuValkoinen", "savuMusta", "savuMustempi", "savuTuli", "savuTuli_loppu" };
		Do($"send \"{CarName}\" damageUpdate {damage}");
		Assert.Equal(torque, Auto.maxTorque);
		// Where keeps the order of `all`, so each smoke string must list names in that order.
		Assert.Equal(smoke.Split(' ', System.StringSplitOptions.RemoveEmptyEntries), all.Where(Active));
		Assert.True(Script<AudioSource>("tormaysAaniSuuri").isPlaying);
		// Subtracting 200 from 150 would give -50, yet damage is expected to be 0, so repair does
		// not go below zero and torque returns to 500.
		Do($"send \"{CarName}\" damageUpdate -200");
		Assert.Equal(0, Auto.damage);
		Assert.Equal(500, Auto.maxTorque);
		Assert.DoesNotContain(all, Active);
		Assert.True(Script<AudioSource>("kello").isPlaying);
	}

	[Fact]
	public void Wrecked_car_reloads_the_episode_after_five_seconds_keeping_the_score()
	{
		Start(2);
		// After 240 frames the wreck is still in place; the next 20 frames pass the reload point.
		Do($"send \"{CarName}\" laskePisteet probe", $"send \"{CarName}\" damageUpdate 100", "frames 240");
		LiikutaAutoa wrecked = Auto;
		Assert.Equal(100, wrecked.damage);
		Do("frames 20");
		Assert.NotSame(wrecked, Auto);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, Auto.damage);
		// The score shown after the reload must still be 50.
		Assert.True(Shows("Score:50"));
	}

	[Fact]
	public void Game_buttons_go_to_the_menu_on_click_and_quit_on_touch()
	{
		Start(1);
		Do("click Menu", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Start(1);
		// A touch near the top right quits, while the Menu click loads level 0.
		Do("touch 750 148 Began");
		Assert.True(Host.QuitCalled);
	}
}

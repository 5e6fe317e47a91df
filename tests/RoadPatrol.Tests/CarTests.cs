/*
 * End-to-end checks of the car scenes, driven through the Play harness. Each test starts a scene
 * with saved name and number pairs, then runs scripted input strings through Do, such as key
 * presses, held keys, touches, clicks, hits, triggers, sent messages and frame counts. It then
 * asserts on what Host recorded as drawn, on fields of the car script, on saved values and on
 * Time.timeScale. Several checks rely on coin totals and on the position of HUD rectangles derived
 * from the screen size.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : Play
{
	/// <summary>
	/// Screen rectangle of the drawn item with this name; Drawn gives null when the item is absent,
	/// so a missing item fails here.
	/// </summary>
	static Rect At(string name) => Drawn(name).Rect;
	/// <summary>
	/// Texts of the drawn buttons in draw order, which lets a test compare the exact set a window
	/// offers.
	/// </summary>
	static string[] Buttons => Host.Drawn.Where(d => d.Kind == "Button").Select(d => d.Text).ToArray();

	static void Episode(int level, params (string, int)[] saved)
	{
		// The ("Episode1", 1) pair is added after the caller's pairs before the menu opens.
		Start(0, saved.Append(("Episode1", 1)).ToArray());
		Do("click Episode 1");
		// When the level's button is not drawn, a touch drag from x 100 to x 700 and 50 frames run
		// before the click.
		if (Drawn("E1/" + level) == null) Do("touch 100 200 Began", "touch 700 200 Moved", "frames 50");
		Do("click E1/" + level, "frames 1");
	}

	[Fact]
	public void Player_car_lays_out_the_HUD_for_the_screen_drives_fires_scores_and_rights_itself()
	{
		Host.SetScreen(1600, 960);
		Road(1);
		Do("frames 1");
		// On a 1600×960 screen the 200×200 gas button sits in the bottom-right corner: 1600−200 =
		// 1400 and 960−200 = 760. The brake mirrors it at x 0, and the pistol sits 200 above the
		// gas at y 560.
		Assert.Equal(new Rect(1400, 760, 200, 200), At("naytto_kaasu(Clone)"));
		Assert.Equal(new Rect(0, 760, 200, 200), At("naytto_jarru(Clone)"));
		Assert.Equal(new Rect(1400, 560, 200, 100), At("naytto_pistol(Clone)"));
		Assert.Equal(new Rect(640, 860, 100, 100), At("naytto_reload(Clone)"));

		Do("hold UpArrow", "frames 50", "release UpArrow");
		Assert.True(Car.transform.position.z > 4);
		Assert.Contains(Host.Drawn, d => d.Text.StartsWith("Nopeus: ") && !d.Text.StartsWith("Nopeus: 0 "));
		Do("touch 100 560 Began");
		Assert.Equal(1, Car.gun2.particleCount);

		Do("hit Gun_auto_uusi crate", "hit Gun_auto_uusi crate", "frames 5");
		Assert.True(Shows("4915"));
		// Right after the coins change the coin icon is taller than 100; 40 frames later it is
		// back to 100.
		Assert.True(At("naytto_coins(Clone)").height > 100);
		Do("frames 40");
		Assert.Equal(100, At("naytto_coins(Clone)").height, 3);

		float y = Car.transform.position.y;
		// Return stops the car and lifts it more than 0.5 above its height before the key.
		Do("key Return");
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		Assert.True(Car.transform.position.y > y + 0.5f);
	}

	[Fact]
	public void Gear_rule_reverses_from_standstill_on_brake_and_brakes_while_rolling_forward()
	{
		Road(1);
		Do("hold DownArrow", "frames 20");
		// Brake held from standstill gives gear −1 with the motor on, so the car rolls back past z
		// −0.5; releasing the key returns to gear 0.
		Assert.Equal((-1, 1f, 0f), (Car.Car.gearInput, Car.Car.motorInput, Car.Car.brakeInput));
		Assert.True(Car.transform.position.z < -0.5f);
		Do("release DownArrow", "frames 1");
		Assert.Equal(0, Car.Car.gearInput);

		Do("hold UpArrow", "frames 100");
		Assert.Equal((1, 1f), (Car.Car.gearInput, Car.Car.motorInput));
		float speed = Car.speed;
		Do("release UpArrow", "hold DownArrow", "frames 5");
		// Brake while rolling forward keeps gear 1 and brakes instead; once 100 more frames pass,
		// the same key has switched to reverse.
		Assert.Equal((1, 0f, 1f), (Car.Car.gearInput, Car.Car.motorInput, Car.Car.brakeInput));
		Assert.True(Car.speed < speed);
		Do("frames 100");
		Assert.Equal((-1, 1f, 0f), (Car.Car.gearInput, Car.Car.motorInput, Car.Car.brakeInput));
	}

	[Fact]
	public void Q_cycles_owned_weapons_unlimited_ammo_never_runs_out_and_an_empty_gun_switches()
	{
		Road(1, ("submachinegunBullets", 2), ("shotgun", 1), ("mortarBullets", 3));
		Do("key Q");
		// Q goes pistol, tommygun (2 bullets), shotgun, mortar, then back to pistol, so two more
		// presses after the shotgun reach the pistol.
		Assert.True(Shows("naytto_tommygun(Clone)") && Shows("2"));
		Do("key Q");
		Assert.True(Shows("naytto_shotgun(Clone)") && !Shows("naytto_tommygun(Clone)"));
		Do("key Q", "key Q");
		Assert.True(Shows("naytto_pistol(Clone)"));
		Do("key Space", "key Space");
		// Two pistol shots make two particles while ammo slot 0 stays −1.
		Assert.Equal((2, -1), (Car.gun2.particleCount, Car.ammukset[0]));

		Do("key Q", "key Space", "key Space");
		Assert.Equal(4, Car.gun2.particleCount);
		Assert.True(Shows("naytto_tommygun(Clone)") && Shows("0"));
		// The tommygun is now empty, so this shot adds no particle and switches to the mortar,
		// which shows its 3 rounds.
		Do("key Space", "frames 1");
		Assert.Equal(4, Car.gun2.particleCount);
		Assert.True(Shows("naytto_mortar(Clone)") && Shows("3"));
		Do("key Space");
		// A mortar shot takes slot 4 from 3 to 2 and spawns an ammus(Clone) object.
		Assert.Equal(2, Car.ammukset[4]);
		Assert.NotNull(Host.FindAny("ammus(Clone)"));
	}

	[Fact]
	public void Damage_phases_switch_smoke_heal_and_at_100_the_car_is_wrecked_and_the_store_offered()
	{
		Road(1);
		Do("hit enemy_gunu1 L200-FBX_oma", "hit enemy_gunu1 L200-FBX_oma", "hit enemy_gunu1 L200-FBX_oma");
		// Three enemy hits reach phase 4 with only the dark smoke on; damageUpdate 8 then reaches
		// phase 5 with fire and white smoke.
		Assert.Equal(4, Car.phase);
		Assert.Equal((true, false, false), (Car.savuMustempi.activeSelf, Car.savuTuli.activeSelf, Car.savuValkoinen.activeSelf));
		Do("send L200-FBX_oma damageUpdate 8", "frames 1");
		Assert.Equal(5, Car.phase);
		Assert.Equal((true, true), (Car.savuTuli.activeSelf, Car.savuValkoinen.activeSelf));
		Do("frames 150");
		// Damage heals to 78–80 within 150 frames and the fire goes out.
		Assert.InRange(Car.damage, 78, 80);
		Assert.False(Car.savuTuli.activeSelf);
		// The damage bar's x is damage − 100, so a damage of 79 puts it at −21.
		Assert.Equal(Car.damage - 100, At("naytto_carDamage(Clone)").x, 1);

		Do("hit enemy_gunu1 L200-FBX_oma", "hold UpArrow", "frames 10");
		// One more hit wrecks the car at 100: the body model is swapped and held gas gives motor 0
		// and brake 1.
		Assert.Equal(100, Car.damage);
		Assert.Equal((false, true), (Car.runko.activeSelf, Car.runkoHajonnut.activeSelf));
		Assert.Equal((0f, 1f), (Car.Car.motorInput, Car.Car.brakeInput));
		Do("frames 150");
		Assert.True(Shows("Store") && Shows("Replay"));
		Assert.Equal(0, Time.timeScale);
		Do("click Replay");
		// Replay reloads level 1 with a fresh car at damage 0.
		Assert.Equal((1, 0f), (Application.loadedLevel, Car.damage));
	}

	[Fact]
	public void A_wrecked_car_reloads_the_level_when_the_store_has_nothing_left_to_offer()
	{
		Road(1, ("shotgun", 1));
		liikutaAutosIxberel wrecked = Car;
		Do("send L200-FBX_oma damageUpdate 100", "frames 160");
		Assert.False(Shows("Store"));
		// With the shotgun already owned there is no store after the wreck; a new car object
		// replaces the wrecked one.
		Assert.NotSame(wrecked, Car);
		Assert.Equal(0, Car.damage);
	}

	[Fact]
	public void Academy_goes_gas_brake_shoot_coins_buy_and_marks_the_academy_done()
	{
		Start(0);
		Do("click Training", "click Academy", "frames 1");
		Assert.True(Shows("Tutorial") && Host.Drawn.Any(d => d.Text.StartsWith("Welcom to")));
		Do("hold UpArrow", "frames 20", "release UpArrow");
		Assert.Contains(Host.Drawn, d => d.Text.StartsWith("Good! \nPress brake"));
		Do("hold DownArrow", "frames 100", "release DownArrow");
		Assert.Contains(Host.Drawn, d => d.Text.StartsWith("Good! \nPress shoot"));
		Do("key Space");
		Assert.Equal("shoot", Car.tutorialPhase);
		Do(Enumerable.Repeat("hit Gun_auto_uusi crate", 14).ToArray());
		// Fourteen crate hits reach 5005 coins, yet academy stays 0 until the purchase.
		Assert.True(Shows("5005"));
		Assert.Contains(Host.Drawn, d => d.Text.StartsWith("Great! \nNow find drive in gun shop"));
		Assert.Equal(0, Saved("academy"));

		Do("trigger kauppa \"Collider Base\"", "frames 1", "click 100 345", "frames 1");
		Assert.Contains(Host.Drawn, d => d.Text.StartsWith("Congratulations!"));
		Assert.Equal(1, Saved("academy"));
		// The click at (100, 345) buys 250 submachine-gun bullets for 5000 coins, leaving 5005 −
		// 5000 = 5.
		Assert.Equal((250, 5), (Saved("submachinegunBullets"), Saved("pisteet")));
	}

	[Fact]
	public void Drive_timer_runs_between_its_sends_and_keeps_the_best_time_per_sequence()
	{
		Start(0, ("academy", 1));
		Do("click Training", "click Drive", "frames 1");
		Assert.True(Shows("Basic Drive") && Shows("Drive as fast as you can"));
		Assert.Equal(0, Time.timeScale);
		Do("click Play", "send L200-FBX_oma ajastinStart", "frames 49");
		Assert.True(Shows("Time:1.00"));
		Do("send L200-FBX_oma ajastinCheck", "send L200-FBX_oma ajastinStart", "frames 1");
		// The run ended by ajastinCheck after the next ajastinStart reads 1.02 and is stored as
		// the record under nopein00.
		Assert.True(Shows("New record !!!") && Shows(" 1.02"));
		Host.PrefsFolder = Host.PrefsFolder;
		Assert.Equal(1.02f, PlayerPrefs.GetFloat("nopein00"), 3);

		Do("click Play", "frames 1", "click Play", "send L200-FBX_oma ajastinStart", "frames 99",
			"send L200-FBX_oma ajastinCheck", "send L200-FBX_oma ajastinStart", "frames 1");
		// A slower 2.02 run shows the best time beside it and leaves the stored 1.02 unchanged.
		Assert.True(Shows("Best time:") && Shows("1.02") && Shows(" 2.02"));
		Assert.Equal(1.02f, PlayerPrefs.GetFloat("nopein00"), 3);
	}

	[Fact]
	public void Episode_level_shows_its_counter_and_coins_saves_them_lights_as_saved_and_after_options_and_hands_on_the_weapon()
	{
		Episode(4, ("tie_highwaygasLkm", 4), ("pisteet", 777), ("shadow", 0));
		Assert.True(Shows("E1 4/19") && Shows("777"));
		// With shadow saved as 0, the sun light and the moon's lens flare start disabled.
		Assert.False(Host.FindAny("Aurinko").light.enabled || Host.FindAny("Kuu").GetComponent<LensFlare>().enabled);
		Do("hit Gun_auto_uusi crate", "hit Gun_auto_uusi crate", "frames 1");
		Do("send tie_highway asetaAse 3");
		Assert.Equal((3, 3), (PlayerPrefs.GetInt("ase"), Script<Tormays>("tynnyri").ase));

		Do("key O", "frames 1", "click Options", "click Light off");
		Assert.Equal(1, Saved("shadow"));
		Assert.True(Host.FindAny("Aurinko").light.enabled && Host.FindAny("Kuu").GetComponent<LensFlare>().enabled);
		// Two crate hits add 15 coins, and the options menu saves the total: 777 + 15 = 792.
		Assert.Equal(792, Saved("pisteet"));
	}

	[Fact]
	public void Gas_station_saves_the_level_begun_there_and_gasLkm_only_rises_as_the_menu_reads_it()
	{
		Episode(2, ("tie_highwaygasLkm", 7));
		Do("trigger bensaAsema \"Collider Base\"", "frames 1", "trigger bensaAsema \"Collider Base\"", "frames 1");
		Assert.True(Shows("E1 3/19"));
		// Triggering the station twice at level 2 begins level 3 but leaves gasLkm at its saved 7,
		// with seqInd 0 and lkmInd 2.
		Assert.Equal((7, 0, 2), (Saved("tie_highwaygasLkm"), Saved("tie_highwayseqInd"), Saved("tie_highwaylkmInd")));

		Episode(7);
		Do("trigger bensaAsema \"Collider Base\"", "frames 1");
		Assert.True(Shows("E1 8/19"));
		// At level 7 the station raises gasLkm to 8, so the menu then offers E1/8 as a button and
		// E1/9 only as a box.
		Assert.Equal((8, 1, 1), (Saved("tie_highwaygasLkm"), Saved("tie_highwayseqInd"), Saved("tie_highwaylkmInd")));
		Start(0);
		Do("click Episode 1");
		Assert.Equal(("Button", "Box"), (Drawn("E1/8").Kind, Drawn("E1/9").Kind));
	}

	[Fact]
	public void Escape_asks_before_the_menu_and_No_returns_to_the_game()
	{
		Road(1, ("shotgun", 1), ("pisteet", 600));
		Do("hit Gun_auto_uusi crate", "hit Gun_auto_uusi crate", "frames 1");
		Do("key Escape", "frames 1");
		Assert.True(Shows("Go to menu?"));
		Assert.Equal(new[] { "Yes", "No" }, Buttons);
		// While the question is open only Yes and No are drawn and the gas button is hidden.
		Assert.False(Shows("naytto_kaasu(Clone)"));
		Do("click No", "frames 1");
		Assert.False(Shows("Go to menu?"));
		Assert.True(Shows("naytto_kaasu(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Do("key Escape", "frames 1", "click Yes", "frames 1");
		Assert.Equal("menuScene", Application.loadedLevelName);
		// Yes saves the coins before loading the menu: 600 + 15 = 615.
		Assert.Equal(615, Saved("pisteet"));
	}

	[Fact]
	public void Windows_stack_time_stops_while_any_is_open_and_runs_when_the_last_closes()
	{
		Road(1);
		Do("key O", "frames 1");
		Assert.Equal(new[] { "Continue", "Menu", "Help", "Options" }, Buttons);
		Assert.False(Shows("naytto_kaasu(Clone)"));
		Do("click Help");
		Assert.Equal(new[] { "Back" }, Buttons);
		Do("click Back");
		Assert.True(Shows("Paused"));
		Do("click Options");
		Assert.True(Shows("Light on"));
		Do("click Back");
		Assert.True(Shows("Continue"));
		Assert.Equal(0, Time.timeScale);
		Do("hold UpArrow", "frames 10");
		// With time stopped, a held UpArrow does not move the car.
		Assert.Equal(0, Car.transform.position.z);
		Do("release UpArrow", "click Continue", "frames 1");
		Assert.False(Shows("Paused"));
		Assert.True(Shows("naytto_kaasu(Clone)"));
		Assert.Equal(1, Time.timeScale);
		// Escape during the pause window and a second O leave one window open, so a single
		// Continue closes it.
		Do("key O", "key Escape", "key O", "click Continue");
		Assert.False(Shows("Paused"));
		Do("key O", "frames 1", "click Menu");
		Assert.Equal(("menuScene", 1f), (Application.loadedLevelName, Time.timeScale));
	}
}

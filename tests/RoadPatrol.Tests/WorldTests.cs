/*
 * Checks gameplay in the default road scenes. Road loads the menu first and the road scene after
 * it, so shared objects such as the Yhteisalue clone exist as they would for a player. The hit,
 * collide, trigger and send commands stand in for particle hits, collisions, trigger entries and
 * messages. Helpers read the damage bar, count objects by name and copy the body mesh, so one
 * snapshot can be compared with another. DamageBar is -100 with no damage and rises as damage
 * grows, as the repair and hit assertions show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	static enemyMoveMenu Enemy => Script<enemyMoveMenu>("enemy");
	/// <summary>
	/// This counts every GameObject whose name matches exactly, so clones named with "(Clone)" are
	/// not counted under the base name.
	/// </summary>
	static int Count(string name) => UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Count(g => g.name == name);
	static float DamageBar => Drawn("naytto_carDamage(Clone)").Rect.x;
	/// <summary>
	/// The vertex array is copied, so a snapshot taken before a dent can be compared with one taken
	/// after it.
	/// </summary>
	static Vector3[] Body => Host.FindAny("runko").GetComponent<MeshFilter>().mesh.vertices.ToArray();

	static GameObject MortarRound(Vector3 at)
	{
		// Space fires the mortar, so callers must seed or select the mortar and its rounds first;
		// the round is then moved to set where it lands.
		Do("key Space");
		GameObject round = Host.FindAny("ammus(Clone)");
		round.transform.position = at;
		return round;
	}

	[Fact]
	public void Gas_station_repairs_refuels_and_saves_once_shop_opens_once_water_is_entered_and_left_and_theEnd_repairs()
	{
		// valittuTaso 6 makes the station advance progress to "E1 7/19".
		Road(1, ("valittuTaso", 6));
		Do("send L200-FBX_oma damageUpdate 60", "send L200-FBX_oma gasolineUpdate -50", "trigger bensaAsema \"Collider Base\"", "frames 1");
		// Damage 60 and a loss of 50 fuel are both restored: the bar is back at -100 and fuel is
		// at 100.
		Assert.Equal((-100f, 100f), (DamageBar, Car.gasoline));
		Assert.True(Shows("E1 7/19"));
		Assert.NotNull(Drawn("naytto_gameSaved(Clone)"));
		Assert.Equal((1, 0, 7), (PlayerPrefs.GetInt("tie_highwayseqInd"), PlayerPrefs.GetInt("tie_highwaylkmInd"), PlayerPrefs.GetInt("tie_highwaygasLkm")));
		// A second entry through a different collider does not repair again, so the bar stays
		// above -50.
		Do("send L200-FBX_oma damageUpdate 60", "trigger bensaAsema Collider_trigger_vasen");
		Assert.True(DamageBar > -50);

		Transform shop = Host.FindAny("kauppa").transform;
		float turned = shop.eulerAngles.y;
		Do("frames 50");
		// The shop turns 10 degrees over 50 frames, checked to two decimal places.
		Assert.Equal(turned + 10, shop.eulerAngles.y, 2);
		Do("trigger kauppa \"Collider Base\"", "frames 1");
		Assert.True(Shows("Submachinegun\nUNLIMITED ammo"));
		// Escape closes the window, and entering with the other collider does not reopen it.
		Do("key Escape", "trigger kauppa Collider_trigger_vasen", "frames 1");
		Assert.Null(Host.FindAny("ostosIkkuna(Clone)"));

		Do("trigger vesiIn \"Collider Base\"");
		Assert.True(Car.vedessa && Car.vesiRoiske1.isPlaying && Car.vesiSound.isPlaying);
		Assert.Equal(0.85f, Car.rigidbody.drag);
		Do("trigger vesiOut \"Collider Base\"");
		Assert.False(Car.vedessa);

		Road(3, ("valittuTaso", 6));
		Do("send L200-FBX_oma damageUpdate 60", "trigger theEnd \"Collider Base\"", "frames 1");
		Assert.Equal(-100f, DamageBar);
		Assert.True(Shows("E3 7/19"));
		// theEnd repairs the car and shows progress, but writes no gasLkm for its road.
		Assert.False(PlayerPrefs.HasKey("tie_motherShipgasLkm"));
	}

	[Fact]
	public void Shot_crate_is_pushed_and_breaks_into_pieces_for_coins_rammed_barrel_dents_the_car_and_burning_barrel_explodes()
	{
		Road(1);
		Tormays crate = Script<Tormays>("crate");
		// The first hit only pushes the crate; the second breaks it into two pieces and raises the
		// score from 4900 to 4915.
		Do("hit Gun_auto_uusi crate");
		Assert.True(crate.rigidbody.velocity.z > 10 && crate.audio.isPlaying);
		Assert.Equal(1, Count("osuma(Clone)"));
		Do("hit Gun_auto_uusi crate", "frames 1");
		// Unity's == reports destroyed objects as null, so this checks that the crate was
		// destroyed.
		Assert.True(crate == null);
		Assert.Equal(2, Count("crate_pala(Clone)"));
		Assert.True(Shows("4915"));

		// A fresh crate is looked up by name; an impact at 0.5 stays silent while one at 5 plays
		// the sound.
		Do("collide crate L200-FBX_oma 0.5");
		Assert.False(Script<Tormays>("crate").audio.isPlaying);
		Do("collide crate L200-FBX_oma 5");
		Assert.True(Script<Tormays>("crate").audio.isPlaying);

		Vector3[] body = Body;
		Do("hold UpArrow", "frames 60", "release UpArrow", "trigger tynnyri Collider_trigger_etuoikea", "frames 1");
		Assert.NotEqual(body, Body);
		Assert.True(DamageBar > -100 && Car.aaniLahdePieni.isPlaying);

		Tormays barrel = Script<Tormays>("tynnyri");
		Do("hit Gun_auto_uusi tynnyri");
		Assert.Equal(1, Count("tuli(Clone)"));
		// The frame count stops 3 frames short of paloaika, so the barrel still exists; 5 more
		// frames pass that time and it explodes, adding 100 (4915 → 5015).
		Do("frames " + (int)(barrel.paloaika / Host.FrameTime - 3));
		Assert.False(barrel == null);
		Do("frames 5");
		Assert.True(barrel == null);
		Assert.True(Host.FindAny("rajahdys(Clone)").audio.isPlaying);
		Assert.True(Shows("5015"));
	}

	[Fact]
	public void Core_takes_pistol_hits_then_a_mortar_blast_explodes_it_opening_the_gate_blinking_lights_and_scoring()
	{
		Road(1, ("mortar", 1), ("mortarBullets", 1));
		tormaysCore core = Script<tormaysCore>("laatikko1");
		// Three pistol hits do not break the core, and the gate stays.
		Do("hit Gun_auto_uusi laatikko1", "hit Gun_auto_uusi laatikko1", "hit Gun_auto_uusi laatikko1");
		Assert.Equal(3, core.hitCount);
		Assert.NotNull(Host.FindAny("portti"));
		// Q is pressed here in place of the ase 4 seed that the other mortar tests use.
		Do("key Q");
		MortarRound(new Vector3(-6, 1, 47));
		Do("collide ammus(Clone) tie_highway 10", "frames 1");
		Assert.True(core == null);
		Assert.All(new[] { "portti", "powerLine", "coreAnim", "lightCore" }, n => Assert.Null(Host.FindAny(n)));
		Assert.True(Host.FindAny("laatikko1_pala(Clone)").transform.GetChild(0).rigidbody.velocity.y > 0);
		// Destroying the core raises the score from 4900 to 4910.
		Assert.True(Shows("4910"));
		GameObject blinker = Host.FindAny("vilkkuvalo");
		Assert.False(blinker.light.enabled);
		Do("frames 55");
		Assert.True(blinker.light.enabled && blinker.audio.isPlaying);
	}

	[Fact]
	public void Enemy_drives_at_the_car_fires_drills_and_freezes_silent_while_a_window_is_open()
	{
		Road(1);
		enemyMoveMenu e = Enemy;
		bool drilled = false;
		// The loop runs at most 250 frames, until the enemy's drill effects and the car's damage
		// particles are all playing.
		for (int i = 0; i < 250 && !drilled; i++)
		{
			Do("frames 1");
			drilled = e.sade.isPlaying && e.kipinat.light.enabled && Car.damageCar.particleSystem.isPlaying;
		}
		Assert.True(drilled);
		Assert.True(e.kulkee && e.gun1.emitted > 0 && e.liekki1.isPlaying);
		// 130 is the push for the default difficulty 1, matching the difficulty theory below.
		Assert.Equal(130f, e.constantForce.relativeForce.z);
		// The loop waits for the next shot, or until 10 s of game time have passed.
		for (int shots = e.gun1.emitted; e.gun1.emitted == shots && Time.time < 10; ) Do("frames 1");
		Assert.True(e.laserAani.isPlaying);
		// While the window opened by O is shown, the enemy's position and shot count must not
		// change for 100 frames.
		Do("key O", "frames 2");
		Vector3 at = e.transform.position;
		int fired = e.gun1.emitted;
		Do("frames 100");
		Assert.Equal((at, fired), (e.transform.position, e.gun1.emitted));
		Assert.False(e.laserAani.isPlaying);
		Do("click Continue");
		Assert.True(e.aaniLahde.isPlaying);
		Do("frames 100");
		Assert.NotEqual(at, e.transform.position);
	}

	[Fact]
	public void Enemy_gun_hit_damages_the_car_and_shows_a_hit_effect_on_it()
	{
		Road(1);
		Vector3[] body = Body;
		Do("hit enemy_gunu1 L200-FBX_oma", "frames 1");
		Assert.NotEqual(body, Body);
		Assert.True(DamageBar > -90);
		// The hit effect is parented to the car and is gone within 50 frames.
		Assert.Same(Car.transform, Host.FindAny("osumaAuto(Clone)").transform.parent);
		Do("frames 50");
		Assert.Null(Host.FindAny("osumaAuto(Clone)"));
	}

	[Fact]
	public void Mortar_round_explodes_where_it_lands_pushing_and_damaging_what_is_near()
	{
		Road(1, ("mortar", 1), ("mortarBullets", 2), ("ase", 4));
		GameObject round = MortarRound(new Vector3(8, 0.5f, 36));
		Assert.True(round.rigidbody.velocity.y > 0 && round.rigidbody.velocity.z > 0);
		Tormays crate = Script<Tormays>("crate");
		Do("collide ammus(Clone) tie_highway 10");
		Assert.True(round == null);
		GameObject blast = Host.FindAny("rajahdys(Clone)");
		// The blast appears exactly where the round was placed.
		Assert.Equal(new Vector3(8, 0.5f, 36), blast.transform.position);
		Assert.True(blast.audio.isPlaying);
		// A nearby crate takes two hits and is pushed forward and upward.
		Assert.Equal(2, crate.hitCount);
		Assert.True(crate.rigidbody.velocity.z > 0 && crate.rigidbody.velocity.y > 0);
		Assert.True(Shows("1"));
		Do("frames 150");
		Assert.True(blast == null);
	}

	[Fact]
	public void Kill_zone_removes_objects_and_reloads_for_the_car_pickups_arm_the_car_and_episode_end_unlocks_and_loads_the_next()
	{
		Road(1);
		Do("trigger pickup_Shotgun Collider_trigger", "frames 1");
		// The shotgun pickup selects ase 3 and stores -1 as its ammo.
		Assert.Equal((3, -1), (Car.ase, Car.ammukset[3]));
		Assert.NotNull(Drawn("naytto_shotgun(Clone)"));
		Do("trigger block_pois Collider_trigger2");
		Assert.False(Car.block_paalla);

		Do("trigger Tuhoaja crate");
		Assert.Equal(6, Count("crate"));
		liikutaAutosIxberel before = Car;
		// The car entering the kill zone reloads level 1 with a new car and ase back at 0.
		Do("trigger Tuhoaja \"Collider Base\"", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(before, Car);
		Assert.Equal(0, Car.ase);

		// 100 points lift 4900 to 5000; reaching the episode end unlocks Episode2, sets
		// valittuTaso 1 and loads level 2.
		Do("send L200-FBX_oma pisteetUpdate 100", "trigger episodeEnd Collider_trigger_oikea", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal((1, 1, 5000), (PlayerPrefs.GetInt("Episode2"), PlayerPrefs.GetInt("valittuTaso"), PlayerPrefs.GetInt("pisteet")));
		Assert.True(Shows("E2 1/19"));
	}

	[Fact]
	public void Camera_and_shadow_follow_the_car_blinker_blinks_salt_hits_play_the_pooled_sound_and_settings_are_shared()
	{
		// fx_volume is set before Road, so the crate's audio volume at the end reads 0.3.
		PlayerPrefs.SetFloat("fx_volume", 0.3f);
		Road(1);
		Do("hold UpArrow", "frames 100", "release UpArrow", "frames 1");
		Vector3 car = Car.transform.position;
		Transform cam = Host.FindAny("Main Camera").transform;
		Assert.True(car.z > 10);
		Assert.Equal(car.z - 10, cam.position.z, 1);
		Assert.Equal(car.y + 5, cam.position.y, 1);
		// A dot product above 0.999 keeps the camera within about 2.6 degrees of aiming at the
		// car, which sits 10 units behind and 5 above.
		Assert.True(Vector3.Dot(cam.forward, (car - cam.position).normalized) > 0.999f);
		Vector3 shadow = Host.FindAny("autonVarjo").transform.position;
		// The shadow must lie within 0.3 of the point 0.05 above the car.
		Assert.True((car + new Vector3(0, 0.05f, 0) - shadow).magnitude < 0.3f);

		GameObject blinker = Host.FindAny("vilkkuvalo");
		Do("send vilkkuvalo vilku", "frames 55");
		Assert.True(blinker.light.enabled);
		Do("frames 50");
		Assert.False(blinker.light.enabled);

		Do("hit saltEmitter2 tynnyri");
		GameObject salt = Host.FindAny("suolaAani(Clone)");
		Assert.True(salt.audio.isPlaying);
		Assert.Equal(Host.FindAny("tynnyri").transform.position, salt.transform.position);
		// The pooled sound stops within 49 frames, and a second hit replays the same object.
		Do("frames 49");
		Assert.False(salt.audio.isPlaying);
		Do("hit saltEmitter2 tynnyri");
		Assert.True(salt.audio.isPlaying);

		// Only one Yhteisalue clone exists, even though the menu loaded before the road.
		Assert.Equal(1, Count("Yhteisalue(Clone)"));
		Assert.Equal(0.3f, Script<Tormays>("crate").audio.volume);
	}

	[Theory]
	[InlineData("crate", "Gun_auto_uusi", 0, 2)]
	[InlineData("crate", "Gun_auto_uusi", 1, 2)]
	[InlineData("crate", "Gun_auto_uusi", 2, 1)]
	[InlineData("crate", "Gun_auto_shotgun", 3, 1)]
	[InlineData("crate", "Gun_auto_uusi", 4, 0)]
	[InlineData("tynnyri", "Gun_auto_uusi", 0, 4)]
	[InlineData("tynnyri", "Gun_auto_uusi", 1, 2)]
	[InlineData("tynnyri", "Gun_auto_uusi", 2, 1)]
	[InlineData("tynnyri", "Gun_auto_shotgun", 3, 2)]
	[InlineData("laatikko1", "Gun_auto_uusi", 0, 4)]
	[InlineData("laatikko1", "Gun_auto_uusi", 1, 2)]
	[InlineData("laatikko1", "Gun_auto_shotgun", 3, 1)]
	public void Hits_needed_to_break_an_obstacle_depend_on_the_cars_weapon(string target, string gun, int ase, int hits)
	{
		Road(1, ("ase", ase));
		GameObject o = Host.FindAny(target);
		int n = 0;
		while (o != null && n < 6)
		{
			Do($"hit {gun} {target}");
			n++;
		}
		// n counts only when the target was destroyed within six hits; a target that survives
		// scores 0, which the crate with ase 4 expects.
		Assert.Equal(hits, o == null ? n : 0);
	}

	[Theory]
	[InlineData(2, 20)]
	[InlineData(3, 2)]
	[InlineData(4.8, 2)]
	[InlineData(5.2, 1)]
	[InlineData(9, 1)]
	[InlineData(11, 0)]
	public void Explosion_sets_objects_on_fire_by_distance_band(double distance, int fire)
	{
		Road(1, ("mortar", 1), ("mortarBullets", 1), ("ase", 4));
		Tormays crate = Script<Tormays>("crate");
		// The round is placed `distance` units behind the crate along z.
		MortarRound(crate.transform.position - new Vector3(0, 0, (float)distance));
		Do("collide ammus(Clone) tie_highway 10");
		Assert.Equal(fire, crate.hitCount);
		// Only hit counts above 3 destroy the crate, so only the 2 unit band (20 hits) removes it.
		Assert.Equal(fire > 3, crate == null);
	}

	[Fact]
	public void Gate_opens_only_when_the_last_core_is_gone()
	{
		Road(1);
		GameObject first = Host.FindAny("laatikko1");
		// The clone is named "laatikko1(Clone)", and the two cores list each other in coret.
		GameObject second = (GameObject)UnityEngine.Object.Instantiate(first, new Vector3(-6, 1, 60), Quaternion.identity);
		first.GetComponent<tormaysCore>().coret = new[] { second };
		second.GetComponent<tormaysCore>().coret = new[] { first };
		// One frame lets the clone initialise before it is hit.
		Do("frames 1");
		for (int i = 0; i < 4; i++) Do("hit Gun_auto_uusi laatikko1");
		Assert.True(first == null);
		Assert.NotNull(Host.FindAny("portti"));
		// Only when the second core is also destroyed does the gate disappear.
		for (int i = 0; i < 4; i++) Do("hit Gun_auto_uusi laatikko1(Clone)");
		Assert.True(second == null);
		Assert.Null(Host.FindAny("portti"));
	}

	[Theory]
	[InlineData(0, 2f, 3f, 2, 90f)]
	[InlineData(1, 1.5f, 2.5f, 3, 130f)]
	[InlineData(2, 1f, 1.6f, 4, 200f)]
	public void Enemy_fires_bursts_half_a_second_apart_after_a_delay_set_by_difficulty(int difficulty, float min, float max, int burst, float push)
	{
		Road(1, ("difficulty", difficulty));
		enemyMoveMenu e = Enemy;
		// aseAika is read before any frame runs, as the first firing delay.
		float delay = e.aseAika, first = 0;
		List<float> next = new List<float>();
		// After each frame that emits a shot, the new aseAika is recorded: shots inside a burst
		// reset it to 0.5, and the one after the burst draws a fresh delay.
		while (Time.time < 10 && next.Count <= burst)
		{
			int before = e.gun1.emitted;
			Do("frames 1");
			if (e.gun1.emitted == before) continue;
			if (next.Count == 0) first = Time.time;
			next.Add(e.aseAika);
		}
		Assert.Equal(push, e.constantForce.relativeForce.z);
		Assert.InRange(delay, min, max);
		// The first shot must come after the initial delay.
		Assert.True(first > delay);
		Assert.Equal(Enumerable.Repeat(0.5f, burst), next.Take(burst));
		Assert.InRange(next[burst], min, max);
	}

	[Fact]
	public void Enemy_hit_stops_moving_and_firing_for_4_s_counted_from_the_hit()
	{
		Road(1);
		enemyMoveMenu e = Enemy;
		Do("frames 50");
		Assert.True(e.kulkee);
		Do("hit Gun_auto_uusi enemy");
		int shots = e.gun1.emitted;
		// 193 frames after the hit the enemy is still stopped with zero push and has not fired;
		// within 10 more frames it moves and fires again.
		Do("frames 193");
		Assert.False(e.kulkee);
		Assert.Equal(0f, e.constantForce.relativeForce.z);
		Assert.Equal(shots, e.gun1.emitted);
		Do("frames 10");
		Assert.True(e.kulkee);
		Assert.True(e.gun1.emitted > shots);
	}

	[Theory]
	[InlineData("Gun_auto_uusi", false, false)]
	[InlineData("Gun_auto_shotgun", false, false)]
	[InlineData("Sade", true, false)]
	public void Car_is_not_hurt_by_its_own_guns_and_only_enemy_guns_show_a_hit_effect(string emitter, bool hurt, bool effect)
	{
		Road(1);
		Do($"hit {emitter} L200-FBX_oma", "frames 1");
		// Only the Sade emitter raises damage, and no emitter in this theory leaves a hit effect
		// on the car.
		Assert.Equal(hurt, DamageBar > -100);
		Assert.Equal(effect, Host.FindAny("osumaAuto(Clone)") != null);
	}
}

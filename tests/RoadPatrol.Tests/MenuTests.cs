/*
 * Covers the default scene set (the parameterless Play constructor registers it with false): main
 * menu, training, episode grid, options saving and both store windows. The helpers find drawn GUI
 * items by text and by screen area. Column cuts the screen into 200 px strips. Tap clicks the
 * centre of the first item whose text starts with a prefix inside an area. Selected returns the
 * chosen cell of a grid inside a labelled group. Slider picks sliders in draw order. Restart
 * rebuilds the host over the same prefs folder, so a new menu reads what the previous one saved.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Invariant formatting keeps the decimal point as "." whatever the current culture, so a
	/// coordinate such as 400.5 reaches the command parser unchanged.
	/// </summary>
	static void Click(float x, float y) => Do(FormattableString.Invariant($"click {x} {y}"));

	static void Tap(string text, Rect area)
	{
		// Matching on the rect centre limits the search to one area, because labels such as "High"
		// appear in several groups; First throws when nothing matches, which fails the test.
		Drawn d = Host.Drawn.First(o => o.Text.StartsWith(text) && area.Contains(o.Rect.center));
		Click(d.Rect.center.x, d.Rect.center.y);
	}

	/// <summary>
	/// Each strip is 200 px wide and 10000 px tall, from -5000 to 5000, so height never excludes an
	/// item; for example, i = 1 covers x 200 to 400.
	/// </summary>
	static Rect Column(int i) => new Rect(i * 200, -5000, 200, 10000);

	static string[] InColumn(int i, string kind, string prefix) => Host.Drawn
		.Where(d => d.Kind == kind && d.Text.StartsWith(prefix) && Column(i).Contains(d.Rect.center))
		.Select(d => d.Text.Replace("\ncoins", "")).ToArray();

	static string Selected(string group)
	{
		Rect g = Drawn(group).Rect;
		// The selected cell is the item of kind "SelectionGrid*" whose centre lies inside the
		// group's rect.
		return Host.Drawn.First(d => d.Kind == "SelectionGrid*" && g.Contains(d.Rect.center)).Text;
	}

	/// <summary>
	/// Index 0 is the effects slider and index 1 the music slider; ElementAt throws if fewer
	/// sliders are drawn.
	/// </summary>
	static Rect Slider(int i) => Host.Drawn.Where(d => d.Kind == "Slider").ElementAt(i).Rect;

	static void Restart()
	{
		// Reset is followed by resetting the screen and prefs folder; the folder must be set again
		// before Load so the new menu reads the saved file.
		string prefs = Host.PrefsFolder;
		Host.Reset();
		Host.SetScreen(800, 480);
		Host.PrefsFolder = prefs;
		// Scene registration is redone after Reset, before any load.
		Scenes.Register(false);
		Host.Load(0);
	}

	[Fact]
	public void Main_menu_derives_settings_draws_locked_episodes_animates_and_Escape_quits()
	{
		Start(0);
		Do("frames 50");
		Assert.True(Shows("RoadPatrol"));
		// A missing item yields null through `?.`; the three episodes are expected to be locked
		// boxes on a fresh save.
		Assert.Equal(new[] { "Button", "Box", "Box", "Box", "Button", "Button", "Button", "Button" },
			new[] { "Training", "Episode 1", "Episode 2", "Episode 3", "Options", "iconStoreUnlimited", "iconStoreAmmo", "Exit" }.Select(t => Drawn(t)?.Kind));
		// Saved("pisteet") is expected to read 4900 on a fresh start, the base the coin and score
		// checks build on.
		Assert.Equal(4900, Saved("pisteet"));
		// The menu must write every one of these keys on first start.
		Assert.True(new[] { "graphics", "shader", "shadowQuality", "tree", "shadow", "difficulty", "fx_volume", "music_volume" }.All(PlayerPrefs.HasKey));
		Assert.Equal(1, Script<Yhteisalue>("Yhteisalue(Clone)").difficulty);
		Assert.True(Host.FindAny("tausta").transform.position.z > 0);
		Assert.NotEqual(Vector3.zero, Host.FindAny("cameraTarget").transform.position);
		Do("key Escape");
		Assert.True(Host.QuitCalled);
	}

	[Fact]
	public void Training_offers_Academy_first_and_Drive_and_Shoot_once_academy_is_done()
	{
		Start(0);
		Do("click Training");
		Assert.True(Shows("Academy"));
		Assert.False(Shows("Drive") || Shows("Shoot"));
		Do("click Academy");
		// Academy loads the test-drive scene with valittuTaso 1, and Shoot later loads the same
		// scene with 3.
		Assert.Equal("testiauto9TestDrive", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("valittuTaso"));

		// Once academy is 1, Drive and Shoot are offered.
		Start(0, ("academy", 1));
		Do("click Training");
		Assert.True(Shows("Drive"));
		Do("click Shoot");
		Assert.Equal("testiauto9TestDrive", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("valittuTaso"));
	}

	[Fact]
	public void Episode_grid_starts_a_reached_level_and_Back_returns_to_the_menu()
	{
		Start(0, ("Episode1", 1), ("tie_highwaygasLkm", 7));
		Do("click Episode 1");
		// Opening the grid pauses the audio listener and Back resumes it.
		Assert.True(AudioListener.pause);
		Assert.True(Shows("E1/7"));
		// The grid opens scrolled to the reached level, so E1/7 is drawn and E1/1 is not.
		Assert.Null(Drawn("E1/1"));
		Do("click Back");
		Assert.False(AudioListener.pause);
		Assert.True(Shows("Training"));
		// Dragging right from x 100 to 700 and waiting 50 frames scrolls back to the start, where
		// E1/1 sits at 20 * 800 / 480 ≈ 33.3 px, checked to one decimal place.
		Do("click Episode 1", "touch 100 200 Began", "touch 700 200 Moved", "frames 50");
		Assert.Equal(20 * 800 / 480f, Drawn("E1/1").Rect.x, 1);
		Do("click E1/4");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("valittuTaso"));
	}

	[Theory]
	[InlineData("Episode 1", "Episode1", "tie_highway", 7, "E1/7", "E1/8")]
	[InlineData("Episode 2", "Episode2", "tie_kaupunki", 0, "E2/1", "E2/2")]
	[InlineData("Episode 3", "Episode3", "tie_motherShip", 12, "E3/12", "E3/13")]
	public void Levels_up_to_gasLkm_are_buttons_and_later_ones_locked_boxes(string episode, string flag, string road, int reached, string lastOpen, string firstLocked)
	{
		Start(0, (flag, 1), (road + "gasLkm", reached));
		Do("click " + episode);
		Assert.Equal("Button", Drawn(lastOpen).Kind);
		Assert.Equal("Box", Drawn(firstLocked).Kind);
		Do("click " + firstLocked);
		Assert.Equal(0, Application.loadedLevel);
		// A click on a locked box writes no valittuTaso at all.
		Assert.False(PlayerPrefs.HasKey("valittuTaso"));
	}

	[Fact]
	public void Options_save_each_change_switch_the_lights_and_Back_saves_the_volumes()
	{
		// shadow and tree are seeded as 1, so the Low and Light on clicks visibly change them to
		// 0.
		Start(0, ("shadow", 1), ("tree", 1));
		Do("frames 1", "click Options");
		Tap("High", Drawn("Difficulty").Rect);
		Assert.Equal(2, Saved("difficulty"));
		Tap("Low", Drawn("Trees").Rect);
		Assert.Equal(0, Saved("tree"));
		Do("click Light on");
		Assert.Equal(0, Saved("shadow"));
		Assert.False(Host.FindAny("Aurinko").light.enabled);
		Rect fx = Slider(0);
		// Until Back is pressed, PlayerPrefs still holds 1. Back writes the slider value, and a
		// click three quarters down the slider reads back as 0.25.
		Click(fx.center.x, fx.y + 0.75f * fx.height);
		Assert.Equal(1f, PlayerPrefs.GetFloat("fx_volume"));
		Do("click Back");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("fx_volume"), 3);
		Assert.True(Shows("Training"));
	}

	[Fact]
	public void Options_chosen_before_a_restart_are_shown_by_a_fresh_menu()
	{
		// Non-default values are seeded, so a change that was not saved would show up after the
		// restart.
		Start(0, ("shadowQuality", 1), ("shader", 1), ("shadow", 1));
		Do("frames 1", "click Options");
		Tap("Low", Drawn("Shadow").Rect);
		Tap("High", Drawn("Shader").Rect);
		Do("click FPS off", "click Light on");
		Rect music = Slider(1);
		// The music slider is clicked 0.6 of the way down, which reads back as "0.4" after the
		// restart.
		Click(music.center.x, music.y + 0.6f * music.height);
		Do("click Back");

		Restart();
		Do("frames 1", "click Options");
		Assert.Equal("Low", Selected("Shadow"));
		Assert.Equal("High", Selected("Shader"));
		// The toggle labels flip after the clicks, and the fresh menu must show the flipped
		// labels.
		Assert.True(Shows("FPS on") && Shows("Light off"));
		Assert.Equal("0.4", Host.Drawn.Last(d => d.Kind == "Slider").Text);
		Assert.False(Host.FindAny("Aurinko").light.enabled);
	}

	[Fact]
	public void Store_offer_shows_billing_prices_closes_and_leaves_a_purchase_unpaid()
	{
		Start(0);
		Do("frames 1", "click iconStoreUnlimited");
		Assert.Equal(new[] { "$0.99", "$1.49", "$1.99", "$2.49" }, Host.Drawn.Where(d => d.Kind == "Button" && d.Text.StartsWith("$")).Select(d => d.Text));
		Assert.False(Shows("Training"));
		// timeScale is 0 while the store window is open and 1 again after Close.
		Assert.Equal(0, Time.timeScale);
		Do("click Close");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("Training"));
		// Escape closes the store window instead of quitting.
		Do("click iconStoreUnlimited", "key Escape", "frames 1");
		Assert.False(Host.QuitCalled);
		Assert.True(Shows("Training"));
		// With no success queued, the $1.99 purchase stays at "Please wait." and no weapon is
		// granted.
		Do("click iconStoreUnlimited", "click $1.99", "frames 3");
		Assert.True(Shows("Please wait."));
		Assert.Equal(0, PlayerPrefs.GetInt("shotgun"));
		Assert.False(PlayerPrefs.HasKey("ase"));
		// Sending kuluta for the pending product leads to the failure text with a Replay button.
		Do("send \"Store(Clone)\" kuluta shotgun", "frames 3");
		Assert.True(Shows("Configuration failed:") && Shows("Replay"));
	}

	[Fact]
	public void Coin_shop_opens_at_the_dearest_affordable_pack_and_BUY_adds_ammo_and_takes_the_coins()
	{
		// Starting from 20000 coins and 50 bullets, BUY adds 1000 bullets (50 + 1000 = 1050),
		// selects ase 1 and spends all the coins (20000 → 0).
		Start(0, ("pisteet", 20000), ("submachinegunBullets", 50));
		Do("frames 1", "click iconStoreAmmo");
		Assert.True(Shows("20000"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(180, Host.Drawn.First(d => d.Text == "BUY:20000\ncoins" && Column(0).Contains(d.Rect.center)).Rect.width, 1);
		Tap("BUY:20000", Column(0));
		Assert.Equal(1050, Saved("submachinegunBullets"));
		Assert.Equal(1, Saved("ase"));
		Assert.Equal(0, Saved("pisteet"));
		Assert.Null(Host.FindAny("ostosIkkuna(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("Training"));
	}

	[Fact]
	public void Coin_shop_prices_packs_in_coins_and_weapons_in_store_money_and_refuses_a_pack_beyond_the_coins()
	{
		Start(0);
		Do("frames 1", "click iconStoreAmmo");
		// Each of the four columns holds a coin price and a store price, in that order.
		Assert.Equal(new[]
		{
			new[] { "BUY:20000", "BUY:$0.99" },
			new[] { "BUY:30000", "BUY:$1.49" },
			new[] { "BUY:20000", "BUY:$1.99" },
			new[] { "BUY:20000", "BUY:$2.49" },
		}, Enumerable.Range(0, 4).Select(c => InColumn(c, "Button", "BUY:")));
		// A vertical drag and 10 frames must leave the first BUY button at its 180 px width.
		Do("touch 100 200 Began", "touch 100 350 Moved", "touch 100 350 Ended", "frames 10");
		Assert.Equal(180, Host.Drawn.First(d => d.Text == "BUY:20000\ncoins" && Column(0).Contains(d.Rect.center)).Rect.width, 1);
		// With the default 4900 coins the 20000 pack is refused: the window stays open with Close,
		// and coins, bullets and ase are unchanged.
		Tap("BUY:20000", Column(0));
		Assert.True(Shows("Close"));
		Assert.True(Shows("4900"));
		Assert.Equal(4900, PlayerPrefs.GetInt("pisteet"));
		Assert.Equal(0, PlayerPrefs.GetInt("submachinegunBullets"));
		Assert.False(PlayerPrefs.HasKey("ase"));
		Do("click Close");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("Training"));
	}

	[Fact]
	public void A_weapon_from_the_coin_shop_is_owned_only_when_the_billing_store_completes_the_purchase()
	{
		Start(0);
		Do("frames 1", "click iconStoreAmmo");
		// testSucceedNextPurchase makes the next billing purchase succeed; the weapon is paid in
		// store money, so coins stay at 4900.
		GoogleIAB.testSucceedNextPurchase();
		Tap("BUY:$1.49", Column(1));
		Assert.Equal(-1, Saved("machinegunBullets"));
		Assert.Equal(2, Saved("ase"));
		Assert.Equal(4900, Saved("pisteet"));
		Do("frames 1", "click iconStoreAmmo");
		// A reopened shop shows the owned weapon as a Bought label in its column instead of
		// buttons.
		Assert.Equal(new[] { "Machinegun\n Bought" }, InColumn(1, "Label", ""));

		// Without another queued success, this purchase only waits, and the earlier ase of 2 is
		// kept.
		Tap("BUY:$0.99", Column(0));
		Do("frames 3");
		Assert.True(Shows("Please wait."));
		Assert.Equal(0, PlayerPrefs.GetInt("submachinegun"));
		Assert.Equal(0, PlayerPrefs.GetInt("submachinegunBullets"));
		Assert.Equal(2, PlayerPrefs.GetInt("ase"));
	}

	[Fact]
	public void A_typed_message_reaches_no_private_billing_callback_or_saving_and_a_mistyped_argument_is_refused()
	{
		Start(0);
		// The click starts a purchase, then messages name the store and window methods directly;
		// afterwards no product may be saved as owned.
		Do("frames 1", "click iconStoreAmmo", "click 100 345", "frames 3", "send \"Store(Clone)\" Finished", "send \"Store(Clone)\" laskutusOK",
			"send \"ostosIkkuna(Clone)\" talletaOstos shotgun", "send \"Store(Clone)\" HandleGoogleIABManagerpurchaseSucceededEvent machinegun", "frames 3");
		Assert.True(Shows("Please wait."));
		Assert.Equal(0, Saved("submachinegun") + Saved("shotgun") + Saved("machinegun"));
		// This is checked directly instead of through Do, because Do would fail the test when
		// Command returns false.
		Assert.False(Program.Command("send L200-FBX_menu ilmoitus_ok shotgun"));
	}

	[Fact]
	public void Billing_store_lists_prices_marks_owned_products_and_stays_one_store_across_menus()
	{
		// With mortar already owned, mortar is not purchasable, and four products are counted.
		Start(0, ("mortar", 1));
		Do("frames 1");
		Myymala store = Script<Myymala>("Store(Clone)");
		Assert.Equal(new[] { "$0.99", "$1.49", "$1.99", "$2.49", "$0.99" },
			new[] { "submachinegun", "machinegun", "shotgun", "mortar", "coinsa100000" }.Select(store.hinta));
		Assert.True(store.ostettavissa("shotgun"));
		Assert.False(store.ostettavissa("mortar"));
		Assert.Equal(4, store.tuotteet_lkm);
		// A purchase without a queued success leaves no notice text and leaves shotgun
		// purchasable.
		store.osta("shotgun");
		Assert.Equal("", store.ilmoitus);
		Assert.True(store.ostettavissa("shotgun"));
		GoogleIAB.testSucceedNextPurchase();
		// The coin pack adds 100000 to the saved 4900, giving 104900, and it stays purchasable.
		store.osta("coinsa100000");
		Assert.Equal(104900, Saved("pisteet"));
		Assert.True(store.ostettavissa("coinsa100000"));

		Start(0);
		// After the menu reloads, exactly one Myymala exists and it is the same instance, so the
		// store survives scene loads.
		Assert.Same(store, UnityEngine.Object.FindObjectsOfType(typeof(Myymala)).Single());
	}
}

/*
 * Drives the scenes through the helpers in Scenes and checks the menu, end screen, weapon,
 * steering, pedal, ambiance and lamp by what they leave on objects, PlayerPrefs and the ad
 * counter. Each test calls Menu before touching the engine, and that call resets all objects,
 * timers and time. Most tests reach "Level1" through Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// The stand-in's state is static: one class runs the tests one at a time, each from an empty scene.
public class ScriptTests {
	// Presses START on a city: "Level1" is loaded and has run no frame yet.
	static void Play (int city) {
		Menu();
		Run(0.02f);
		cam.select = city;
		// START stays in buttons, and the next Menu call clears it.
		ETCInput.buttons.Add("START");
		Run(0.02f);
	}

	[Fact]
	public void Menu_shows_the_city_wraps_and_starts_its_level () {
		Menu();
		Run(0.02f);
		cam.select = 0;
		Press("droite");
		// The expected camera position is Lyon's (1, 10, 6) raised by 5, the value given to
		// cam.Distance.
		Assert.Equal(("Lyon, France, tricolore, gold 100, star True", new Vector3(1, 15, 6)), (Shown(), cam.transform.position));
		Press("gauche");
		Press("gauche");
		// Two lefts from Lyon pass Paris and wrap to Osaka, the last city.
		Assert.Equal("Osaka, Japan, fake_flag, gold 100, star False", Shown());
		Press("droite");
		Assert.StartsWith("Paris", Shown());
		Press("START");
		Assert.Equal((1, 0), (Application.loadedLevel, GameManager.me.inlevel));
	}

	[Fact]
	public void End_screen_scores_saves_and_asks_for_an_ad_when_ready () {
		// The ad counter is a static singleton that Menu does not reset, so it is compared with
		// its value at the start.
		int asked = SA_Singleton<AndroidAdMobController>.instance.interstitials;
		Play(1);
		easy.me.youwin = false;
		GameManager.me.pub_ready = false;
		// The 200 equals score 120 plus score_distance 80, and money goes from 100 to 300. City 1
		// keeps its best of 250, and with pub_ready false no ad is counted.
		Assert.StartsWith($"Good Game \n200\nBest: 250; money 300, best 250, stars 0, ads {asked};", Ended());
		Play(0);
		// Menu builds a new manager with 100 money, so money is 300 again. City 0's best goes from
		// 0 to 200, and an ad is counted. PlayerPrefs is not reset between runs.
		Assert.Equal($"Good Game \n200\nBest: 0; money 300, best 200, stars 1, ads {asked + 1}; saved 300, 200, 1", Ended());
		Assert.True(end.son.isPlaying);
		GameManager.me.pub_ready = false;
		// A single 60-second frame runs every pending timer due within it.
		Engine.Frame(60);
		Assert.True(GameManager.me.pub_ready);
	}

	[Fact]
	public void Retry_and_change_scene_wait_for_the_end_screen () {
		Play(0);
		var first = end;
		first.gameObject.SetActive(true);
		Run(0.9f);
		first.Retry();
		first.change_scene();
		// At 0.9 s neither call acts: the level and the screen stay the same.
		Assert.Equal((first, 1), (end, Application.loadedLevel));
		Run(0.2f);
		first.Retry();
		Assert.NotSame(first, end);
		// The old screen's object was removed by the reload, yet calling its method directly still
		// loads level 0.
		first.change_scene();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void Weapon_fires_a_copy_of_its_missile_at_most_once_per_fireRate () {
		Play(0);
		Run(0.02f);
		var m = Object.FindObjectsOfType<Missile>().Single();
		Assert.Equal(("orc", "hum", 10f, 1, gun.gameObject, true), (gun.taged, m.gameObject.tag, m.speed, m.atk, m.obj, gun.obj_effect.activeSelf));
		Assert.InRange(gun.GetComponent<AudioSource>().pitch, 0.9f, 1.1f);
		gun.oneshoot();
		Run(0.2f);
		// At speed 10 for 0.2 s the copy moves 2 along z, its identity rotation's forward.
		Assert.Equal((2, false, 1), (m.transform.position.z, gun.obj_effect.activeSelf, Object.FindObjectsOfType<Missile>().Length));
		Run(5.2f);
		Assert.False(gun.obj_effect.activeSelf);
		Assert.DoesNotContain(m, Object.FindObjectsOfType<Missile>());
		Play(0);
		gun.gameObject.tag = "orc";
		Run(0.02f);
		Assert.Equal("hum", gun.taged);
	}

	[Fact]
	public void Steering_moves_stops_at_max_and_eases_back_when_inputs_cancel () {
		Play(0);
		ETCInput.axes["Horizontal"] = 1;
		Run(0.04f);
		// Two frames reach x = 2, and the next two stop at max = 3.
		Assert.Equal(2, player.transform.localPosition.x);
		Run(0.04f);
		Assert.Equal(3, player.transform.localPosition.x);
		Input.axes["Horizontal"] = -1;
		Run(0.02f);
		Assert.Equal(2.88f, player.transform.localPosition.x, 4);
	}

	[Fact]
	public void Pedal_ramps_to_1_and_back_to_0 () {
		Play(0);
		pedal.OnPointerDown(null);
		Run(0.1f);
		Assert.Equal(0.3f, pedal.input, 4);
		Run(1);
		Assert.Equal(1, pedal.input);
		pedal.OnPointerUp(null);
		Run(1);
		Assert.Equal(0, pedal.input);
	}

	[Fact]
	public void Ambiance_follows_the_level_and_wraps () {
		Play(3);
		Run(0.02f);
		// City 3 wraps to sky 1. The light's (1, 0.75, 0.5) lies halfway between the fog color and
		// white.
		Assert.Equal((sky.sky[1], new Color(1, 0.5f, 0), new Color(1, 0.75f, 0.5f)), (RenderSettings.skybox, RenderSettings.fogColor, sky.light.color));
	}

	[Fact]
	public void Getchild_takes_what_lies_above_as_parent () {
		Play(0);
		Run(0.02f);
		Assert.Equal(("roof", null), (lamp.transform.parent.name, lamp.GetComponent<getchild>()));
	}
}

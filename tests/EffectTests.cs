/*
 * Checks several small gameplay scripts one at a time: the zeus spell effects on ambient light, a
 * bullet's flight and lifetime, a trigger zone that lights its first child, the exit button,
 * keyboard axes standing in for the joystick, the touch spawner, the framerate counter and a door
 * animation. Each test builds its object through Scenes, advances Host frames of Frame seconds (or
 * 1/60 s for the counter), and reads the shared static state the scripts write: RenderSettings,
 * StatesCS, the active scene name and Host.objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EffectTests : SceneTest
{
	static readonly Color Day = new Color(0.4f, 0.4f, 0.4f);

	[Fact]
	public void ZeusPowersDarkenForTheSpellThenRestoreAndGo()
	{
		// ambientLight is static and not reset between tests, so a known daytime colour is set
		// first; the spells are expected to restore it.
		RenderSettings.ambientLight = Day;
		StatesCS.zeusattacking = true;
		Scenes.Add<zeuspower>("zeus").spellDuration = 1;
		// With spellDuration 1, ten frames of 0.1 s keep the light black and zeusattacking set,
		// and the eleventh restores both and removes the object.
		Host.Run(10, Frame);
		Assert.Equal((Color.black, true), (RenderSettings.ambientLight, StatesCS.zeusattacking));
		Host.Run(1, Frame);
		Assert.Equal((Day, false, null), (RenderSettings.ambientLight, StatesCS.zeusattacking, GameObject.Find("zeus")));
		var plain = Scenes.Add<villainzeuspower>("villain zeus");
		plain.spellDuration = 1;
		Host.Run(1, Frame);
		Assert.Equal(Color.black, RenderSettings.ambientLight);
		Host.Run(10, Frame);
		Assert.Equal((Day, null), (RenderSettings.ambientLight, GameObject.Find("villain zeus")));
		// With colorsetbyme, the spell is expected to use colorToSet while it runs and to set c
		// afterwards, instead of black and the earlier colour.
		var set = Scenes.Add<villainzeuspower>("villain zeus");
		set.colorsetbyme = true;
		set.c = new Color(1, 0.9f, 0.8f);
		set.colorToSet = new Color(0.1f, 0, 0.2f);
		Host.Run(1, Frame);
		Assert.Equal(set.colorToSet, RenderSettings.ambientLight);
		Host.Run(10, Frame);
		Assert.Equal(set.c, RenderSettings.ambientLight);
	}

	[Fact]
	public void BulletFliesForwardThenIsDestroyed()
	{
		var bullet = Scenes.Add<Bullet>("bullet");
		// A 90° yaw turns the bullet's forward axis to +x; after 19 frames (1.9 s) it is at x
		// 1.52, which is 0.8 units per second.
		bullet.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Run(19, Frame);
		Assert.Equal("(1.52, 0.00, 0.00)", bullet.transform.position.ToString());
		Assert.NotNull(GameObject.Find("bullet"));
		// Two more frames, 2.1 s in all, are expected to have removed the bullet.
		Host.Run(2, Frame);
		Assert.Null(GameObject.Find("bullet"));
	}

	[Fact]
	public void FirstChildShowsOnlyWhileThePlayerIsInside()
	{
		var zone = Scenes.PlayerZone();
		var light = zone.transform.GetChild(0).gameObject;
		zone.gameObject.SendMessage("OnTriggerEnter", Scenes.Contact("Player", Vector3.zero));
		Assert.True(light.activeSelf);
		// Only the Player tag counts: an enemy leaving the zone keeps the light on.
		zone.gameObject.SendMessage("OnTriggerExit", Scenes.Contact("enemy", Vector3.zero));
		Assert.True(light.activeSelf);
		zone.gameObject.SendMessage("OnTriggerExit", Scenes.Contact("Player", Vector3.zero));
		Assert.False(light.activeSelf);
	}

	[Fact]
	public void ReleasedButtonLoadsStartMenuWhileTheExitIsEnabled()
	{
		var exit = Scenes.Add<ExitButton>("exit");
		exit.gameObject.SetActive(false);
		EasyButton.Release("exit");
		// LoadScene only records the scene, and Host applies it at the end of the frame, so a
		// frame must run before the active scene name can change.
		Host.Run(1, Frame);
		Assert.Equal("game", SceneManager.GetActiveScene().name);
		exit.gameObject.SetActive(true);
		EasyButton.Release("exit");
		Host.Run(1, Frame);
		Assert.Equal("StartMenu", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void OnAWindowsPlayerTheAxesDriveTheHiddenJoystick()
	{
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -0.5f;
		var control = Scenes.Joystick();
		Host.Run(1, Frame);
		Assert.True(control.Joystick.visible);
		Assert.Equal(0f, control.Joystick.JoystickAxis.x);
		// Application.platform is static and SceneTest does not reset it, so it is set back to
		// Android right after the frame to keep later tests unaffected.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Host.Run(1, Frame);
		Application.platform = RuntimePlatform.Android;
		Assert.False(control.Joystick.visible);
		Assert.Equal((1f, -0.5f), (control.Joystick.JoystickAxis.x, control.Joystick.JoystickAxis.y));
	}

	[Fact]
	public void TouchOnAnObjectReplacesItWithAnEnemyOnTheTopEdge()
	{
		var spawner = Scenes.Monsters().gameObject;
		spawner.SetActive(false);
		// The spawner is disabled and enabled again before the touches to show that it still
		// answers them after being re-enabled.
		spawner.SetActive(true);
		Host.Run(1, Frame);
		// A touch on nothing is expected to be ignored; a touch on the rock replaces it.
		EasyTouch.Touch(null);
		EasyTouch.Touch(GameObject.Find("rock"));
		Host.Run(1, Frame);
		Assert.Null(GameObject.Find("rock"));
		var enemy = Host.objects.Single(o => o.name == "enemy(Clone)").transform.position;
		// The numbers fit the camera stub at depth 0.6 with a 60° field of view: the top edge is
		// 0.6·tan 30° ≈ 0.346 up, and the half width is 0.346·800/480 ≈ 0.577, hence the ±0.58
		// range for x.
		Assert.Equal(0.346f, enemy.y, 3);
		Assert.Equal(0.6f, enemy.z, 3);
		Assert.InRange(enemy.x, -0.58f, 0.58f);
		Object.Destroy(spawner);
		Host.Run(1, Frame);
		// Once the spawner is destroyed, touching a new rock is expected to add no second enemy.
		EasyTouch.Touch(Scenes.Make("rock"));
		Assert.Single(Host.objects, o => o.name == "enemy(Clone)");
	}

	[Fact]
	public void FramerateCounterShowsFramesPerSecondEveryHalfSecond()
	{
		var counter = Scenes.Counter();
		// Thirty frames of 1/60 s make half a second, and the counter still shows "0"; the next
		// frame is expected to show about 60.
		Host.Run(30, 1 / 60f);
		Assert.Equal("0", counter.o.text);
		Host.Run(1, 1 / 60f);
		Assert.Equal(60f, float.Parse(counter.o.text), 1);
	}

	[Fact]
	public void PointerEnteringPlaysOpenThenClose()
	{
		var door = Scenes.Door();
		var anim = door.GetComponent<Animation>();
		door.gameObject.SendMessage("OnMouseEnter");
		Assert.True(anim.IsPlaying("open"));
		// Seventeen frames (1.7 s) after entering, the door is not yet closing, and on the
		// eighteenth the close clip is expected to play.
		Host.Run(17, Frame);
		Assert.False(anim.IsPlaying("close"));
		Host.Run(1, Frame);
		Assert.True(anim.IsPlaying("close"));
	}
}

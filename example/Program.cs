// Does the host's part for each job: builds its scene, sets what earlier play would have saved,
// runs frames, delivers the events Unity would deliver, and prints what the scripts do.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// One frame's length in seconds; Host.Run(n, Frame) advances game time by n times 0.1 s, so
	/// Run(20, Frame) is 2 seconds, and a coroutine waiting on WaitForSeconds resumes in the first
	/// frame whose time reaches its wait.
	/// </summary>
	const float Frame = 0.1f;

	/// <summary>
	/// Each job starts here: NewScene unloads every object, drops coroutines, pressed keys and the
	/// log, sets time to 0 and seeds Random with 1, and DeleteAll clears saved prefs. StatesCS
	/// statics are not reset, so jobs that read them set them, directly or through Scenes.Enemy and
	/// Scenes.Boss.
	/// </summary>
	static void Job(string title)
	{
		Host.NewScene("game");
		PlayerPrefs.DeleteAll();
		Console.WriteLine();
		Console.WriteLine("== " + title);
	}

	/// <summary>
	/// Counts the active bars, which is the level a track shows; with two of four bars active this
	/// gives 2.
	/// </summary>
	static int On(GameObject[] bars) => bars.Count(b => b.activeSelf);

	static void ShowShop(Armoury s)
	{
		Console.WriteLine($"coins {s.xptext.text} | punch {s.costpunch.text} ({On(s.scalespunch)} bars), kick {s.costkick.text} ({On(s.scaleskick)}), forehead {s.costforehead.text} ({On(s.scalesforehead)}) | damage {s.damagetext.text}");
		Console.WriteLine($"sleep dart {s.costsleepdart.text} ({On(s.scalessleepdart)}), shockwave {s.costshockwave.text} ({On(s.scalesshockwave)}) | special {s.damage_special_text.text}");
		Console.WriteLine($"forearm {s.costforearm.text} ({On(s.scalesforearm)}), calf {s.costcalf.text} ({On(s.scalescalf)}), armour {s.costarmour.text} ({On(s.scalesarmour)}) | life added {s.lifeadded.text}");
		// FindIndex gives -1 when no marker is active, so the printed armour colour is 0 then and
		// 1 to 3 otherwise.
		Console.WriteLine($"suit {s.suit.mainTexture?.name}, armour colour {Array.FindIndex(s.colorselections_armour, o => o.activeSelf) + 1}, offers: arrows {s.uarrows.activeSelf}, zeus {s.uzeus.activeSelf}");
	}

	/// <summary>
	/// Stands in for physics: every script on the target's object gets OnTriggerEnter with the
	/// collider, and nothing is delivered while the object is inactive in the hierarchy.
	/// </summary>
	static void Enter(Component target, Collider c) => target.gameObject.SendMessage("OnTriggerEnter", c);

	static void Exit(Component target, Collider c) => target.gameObject.SendMessage("OnTriggerExit", c);

	static void ShowEnemy(villain v)
	{
		// The animated body is the first child of the first child, the "orc" under "model" that
		// Scenes.Enemy builds.
		var body = v.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
		var playing = new[] { "idle", "run", "rise", "hit", "attack0", "sup", "supattack", "die0" }.Where(body.IsPlaying);
		var life = v.transform.Find("Life");
		Console.WriteLine($"go {v.transform.Find("go").gameObject.activeSelf}, playing [{string.Join(" ", playing)}], life bar {life.gameObject.activeSelf} {life.Find("Life").localScale.y:F3} \"{life.Find("GoneLife").Find("life").GetComponent<TextMesh>().text}\", sup bar {v.transform.Find("Sup").gameObject.activeSelf} {v.transform.Find("Sup").Find("Life").localScale.y:F2}");
		Console.WriteLine($"zeus meter {StatesCS.hitcount} \"{v.hitcount.text}\" button {v.hitbutton.activeSelf}, arrow meter {StatesCS.arrowhitcount} button {v.arrowbutton.activeSelf}");
	}

	static void ShowBoss(villainCommon b)
	{
		// Reads Scenes.Boss's layout by index: bars has life bars (0), remaining life text (1) and
		// gone life (2), and life bars has back (0) and the life Image (1).
		var bars = b.barSet.transform.GetChild(0).GetChild(0);
		var playing = new[] { "idle", "hit", "weak" }.Where(b.childanim.IsPlaying);
		Console.WriteLine($"life bar {bars.GetChild(0).GetChild(1).GetComponent<UnityEngine.UI.Image>().fillAmount:F2} \"{bars.GetChild(2).GetChild(0).GetComponent<UnityEngine.UI.Text>().text}\" remaining {bars.GetChild(1).GetComponent<UnityEngine.UI.Text>().text}, playing [{string.Join(" ", playing)}], zeus meter {StatesCS.hitcount}, arrow meter {StatesCS.arrowhitcount}, mid target {b.mid_target.activeSelf}, target {b.target.activeSelf}, boss shown {b.gameObject.activeSelf}");
	}

	static void Main()
	{
		Job("the shop opens on saved coins and levels");
		// Prefs are written before the shop is built, and Start only runs inside Host.Run, so the
		// first frame's Start sees them.
		Scenes.SavedGame();
		var shop = Scenes.Shop();
		Host.Run(1, Frame);
		ShowShop(shop);

		Job("strike, weapon and health upgrades, bought until FULL");
		PlayerPrefs.SetInt("coins", 20000);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		// Sleep dart has two bars and the others four, so five rounds of purchases go past the
		// last bar of every track bought here.
		for (int i = 0; i < 5; i++) { shop.buypunch(); shop.buysleepdart(); shop.buyforearm(); }
		shop.buykick();
		shop.buyforehead();
		shop.buyshockwave();
		shop.buycalf();
		shop.buyarmour();
		ShowShop(shop);

		Job("suit colour, armour colour and belt");
		PlayerPrefs.SetInt("completed", 4);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		shop.gogreen();
		shop.armourcolor3();
		shop.togglebelt();
		ShowShop(shop);
		// GetInt falls back to 1 when no belt key has been saved.
		Console.WriteLine($"chest {shop.armourMaterials[0].GetColor("_Color")}, belt {PlayerPrefs.GetInt("belt", 1)}");

		Job("unlimited arrows in the shop, unlimited zeus in game, then again");
		PlayerPrefs.SetInt("coins", 90000);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		shop.buyunlimitedarrows();
		// A second purchase of the same offer shows what the shop does when it is already owned.
		shop.buyunlimitedarrows();
		// Set after Start has run, so only the purchase that follows takes the in-game path.
		shop.ingame = true;
		shop.buyunlimitedzeus();
		ShowShop(shop);
		Console.WriteLine($"coins saved {PlayerPrefs.GetInt("coins")}, StatesCS.zeuspowercharged {StatesCS.zeuspowercharged}");

		Job("too few coins: the in-app purchase is offered");
		PlayerPrefs.SetInt("coins", 300);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		shop.buykick();
		ShowShop(shop);

		Job("Escape goes home");
		Scenes.Shop();
		Host.Run(1, Frame);
		// Host.Run clears keysDown at the end of every frame, so Escape counts as pressed for
		// exactly one frame of Update; a scene load asked for in that frame unloads every object
		// at the frame's end.
		Input.keysDown.Add(KeyCode.Escape);
		Host.Run(1, Frame);
		Console.WriteLine($"StatesCS.ltl {StatesCS.ltl}, scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}, objects left {Host.objects.Count}");
	
		Job("the enemy chases, attacks, runs after the Player; a goon rises first");
		var enemy = Scenes.Enemy();
		var player = enemy.player.GetComponent<Collider>();
		Host.Run(1, Frame);
		// The Player is entered and left twice each, and the state is printed after every message.
		Enter(enemy, player);
		ShowEnemy(enemy);
		Enter(enemy, player);
		ShowEnemy(enemy);
		Exit(enemy, player);
		ShowEnemy(enemy);
		Exit(enemy, player);
		ShowEnemy(enemy);
		// A new scene without Job keeps prefs and prints no header; goon is set before the first
		// Run, so Start sees it.
		Host.NewScene("game");
		enemy = Scenes.Enemy();
		enemy.goon = true;
		Host.Run(1, Frame);
		Enter(enemy, enemy.player.GetComponent<Collider>());
		ShowEnemy(enemy);
		// Five frames make 0.5 s, the length Scenes.Anim gives every clip.
		Host.Run(5, Frame);
		ShowEnemy(enemy);
		Host.Run(10, Frame);
		ShowEnemy(enemy);

		Job("hits: sword, supersword, fire, heroincutblade, zeus and arrows");
		enemy = Scenes.Enemy();
		player = enemy.player.GetComponent<Collider>();
		Host.Run(1, Frame);
		Enter(enemy, player);
		Enter(enemy, player);
		Enter(enemy, Scenes.Contact("sword", new Vector3(1, 0, 0)));
		ShowEnemy(enemy);
		// Eight frames (0.8 s) outlast the 0.5 s clips.
		Host.Run(8, Frame);
		ShowEnemy(enemy);
		Enter(enemy, Scenes.Contact("supersword", new Vector3(3, 0, 0)));
		Enter(enemy, Scenes.Contact("supersword", new Vector3(-1, 0, 0)));
		Enter(enemy, Scenes.Contact("fire", new Vector3(0, 0, 9)));
		Enter(enemy, Scenes.Contact("heroincutblade", new Vector3(0, 0, 9)));
		ShowEnemy(enemy);
		// One zeus collider is reused for all three hits, while each arrow is a new object.
		var zeus = Scenes.Contact("zeuspower", new Vector3(0, 5, 0));
		for (int i = 0; i < 3; i++) Enter(enemy, zeus);
		// Yaw 180 turns the arrow's forward axis to −z, pointing from z = 2 back toward the enemy
		// at the origin.
		for (int i = 0; i < 3; i++) Enter(enemy, Scenes.Arrow(new Vector3(0, 1, 2), 180));
		ShowEnemy(enemy);
		for (int i = 0; i < 4; i++) Enter(enemy, Scenes.Contact("sword", new Vector3(1, 0, 0)));
		ShowEnemy(enemy);

		Job("an idle arrow deflector turns the arrow away");
		enemy = Scenes.Enemy();
		enemy.arrowdeflector = true;
		Host.Run(1, Frame);
		Collider arrow = null;
		// The assignment keeps the last arrow so its heading can be printed below.
		for (int i = 0; i < 3; i++) Enter(enemy, arrow = Scenes.Arrow(new Vector3(0, 1, 2), 180));
		ShowEnemy(enemy);
		// Headings print from 0 to 360; clones carry the "(Clone)" suffix Instantiate adds.
		Console.WriteLine($"arrow heading {arrow.transform.parent.rotation.eulerAngles.y:F0}, enemy facing {enemy.transform.rotation.eulerAngles.y:F0}, sparks {Host.objects.Count(o => o.name == "spark(Clone)" && o.activeSelf)}");

		Job("the special attack charges while fighting");
		enemy = Scenes.Enemy();
		enemy.sup = true;
		Host.Run(1, Frame);
		Enter(enemy, enemy.player.GetComponent<Collider>());
		Enter(enemy, enemy.player.GetComponent<Collider>());
		// After the first frame this runs 2 s, then 2.1 s, then 2 s, printing the state after each
		// stretch.
		Host.Run(20, Frame);
		ShowEnemy(enemy);
		Host.Run(21, Frame);
		ShowEnemy(enemy);
		Host.Run(20, Frame);
		ShowEnemy(enemy);

		Job("death");
		enemy = Scenes.Enemy();
		// The chained assignment sets both flags to true before Start reads them.
		enemy.goon = enemy.roadblock = true;
		Host.Run(1, Frame);
		Enter(enemy, Scenes.Contact("heroincutblade", new Vector3(0, 0, 9)));
		Enter(enemy, Scenes.Contact("heroincutblade", new Vector3(0, 0, 9)));
		ShowEnemy(enemy);
		// First throws if no spirit clone exists, and GameObject.Find only finds active objects.
		Console.WriteLine($"spirit on {Host.objects.First(o => o.name == "spirit(Clone)").transform.parent.name}, colliders {enemy.GetComponent<CapsuleCollider>().enabled} {enemy.GetComponent<SphereCollider>().enabled}, road block {GameObject.Find("road block").GetComponent<Collider>().enabled}, goon collider {enemy.villaingoon.enabled}");
		// Sixty frames make 6 s; the check is false once the enemy is unloaded or inactive.
		Host.Run(60, Frame);
		Console.WriteLine($"enemy left: {GameObject.Find("villain") != null}");
	
		Job("a weak boss takes every hit kind");
		var boss = Scenes.Boss();
		Host.Run(1, Frame);
		foreach (var hit in new[] { "sword", "supersword", "fire", "heroincutblade", "zeuspower" })
		{
			// Each hit kind gets a fresh collider, and the boss's state is printed after every
			// one.
			Enter(boss, Scenes.Contact(hit, new Vector3(0, 0, 1)));
			ShowBoss(boss);
		}
		Enter(boss, Scenes.Arrow(new Vector3(0, 1, 1), 180));
		Host.Run(6, Frame);
		ShowBoss(boss);
		// Host.objects holds inactive objects too, so this counts every arrow still loaded.
		Console.WriteLine($"arrows left {Host.objects.Count(o => o.name == "arrow shaft")}");

		Job("a shielded boss that is not weak");
		boss = Scenes.Boss(weak: false);
		Host.Run(1, Frame);
		Enter(boss, Scenes.Contact("sword", new Vector3(0, 0, 1)));
		ShowBoss(boss);

		Job("the mid-point, then the end");
		boss = Scenes.Boss();
		// Set before the first Run, so the boss's Start sees it.
		boss.show_mid_point = true;
		Host.Run(1, Frame);
		var blade = Scenes.Contact("heroincutblade", new Vector3(0, 0, 9));
		Enter(boss, blade);
		ShowBoss(boss);
		Enter(boss, Scenes.Contact("sword", new Vector3(0, 0, 1)));
		ShowBoss(boss);
		Enter(boss, Scenes.Contact("fire", new Vector3(0, 0, 9)));
		Enter(boss, Scenes.Contact("fire", new Vector3(0, 0, 9)));
		ShowBoss(boss);
	
		Job("zeus power darkens the scene for its spell, then restores the light");
		// The light is set first so the darkening and its restoration can be seen.
		RenderSettings.ambientLight = new Color(0.4f, 0.4f, 0.4f);
		StatesCS.zeusattacking = true;
		// AddComponent on an active object runs Awake and OnEnable at once, so spellDuration is
		// set after those but before Start in the next Run.
		Scenes.Add<zeuspower>("zeus").spellDuration = 1;
		Host.Run(1, Frame);
		Console.WriteLine($"ambient {RenderSettings.ambientLight}");
		Host.Run(10, Frame);
		Console.WriteLine($"ambient {RenderSettings.ambientLight}, zeusattacking {StatesCS.zeusattacking}, effect left {GameObject.Find("zeus") != null}");
		var villainZeus = Scenes.Add<villainzeuspower>("villain zeus");
		villainZeus.spellDuration = 1;
		villainZeus.colorsetbyme = true;
		villainZeus.c = new Color(1, 0.9f, 0.8f);
		villainZeus.colorToSet = new Color(0.1f, 0, 0.2f);
		Host.Run(1, Frame);
		Console.WriteLine($"ambient {RenderSettings.ambientLight}");
		Host.Run(10, Frame);
		Console.WriteLine($"ambient {RenderSettings.ambientLight}, effect left {GameObject.Find("villain zeus") != null}");

		Job("a bullet flies forward, then is gone");
		var bullet = Scenes.Add<Bullet>("bullet");
		bullet.transform.rotation = Quaternion.Euler(0, 90, 0);
		// Ten frames make 1 s of flight; the eleven after make 2.1 s in all.
		Host.Run(10, Frame);
		Console.WriteLine($"bullet at {bullet.transform.position}");
		Host.Run(11, Frame);
		Console.WriteLine($"bullet left {GameObject.Find("bullet") != null}");

		Job("a zone shows its light while the Player is inside");
		var zone = Scenes.PlayerZone();
		var light = zone.transform.GetChild(0).gameObject;
		// No frame runs in this job, so the zone's scripts get these messages with only Awake and
		// OnEnable done.
		Enter(zone, Scenes.Contact("Player", Vector3.zero));
		Console.WriteLine($"light {light.activeSelf}");
		Exit(zone, Scenes.Contact("Player", Vector3.zero));
		Console.WriteLine($"light {light.activeSelf}");

		Job("the exit button loads the start menu");
		Scenes.Add<ExitButton>("exit");
		EasyButton.Release("exit");
		// A load asked for during a frame is applied at that frame's end, so the scene name only
		// changes after this Run.
		Host.Run(1, Frame);
		Console.WriteLine($"scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}");

		Job("on a Windows player the keys drive the joystick");
		// Job does not reset the platform, so it is set to Android again at the end of this job.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -0.5f;
		var control = Scenes.Joystick();
		Host.Run(1, Frame);
		Console.WriteLine($"joystick visible {control.Joystick.visible}, axis {control.Joystick.JoystickAxis}");
		Application.platform = RuntimePlatform.Android;

		Job("a touch on a monster replaces it with a new one on the top edge");
		Scenes.Monsters();
		Host.Run(1, Frame);
		EasyTouch.Touch(GameObject.Find("rock"));
		EasyTouch.Touch(null);
		Host.Run(1, Frame);
		Console.WriteLine($"rock left {GameObject.Find("rock") != null}, enemies {string.Join(" ", Host.objects.Where(o => o.name == "enemy(Clone)").Select(o => o.transform.position))}");

		Job("the frame rate counter");
		var counter = Scenes.Counter();
		// Forty frames of 1/60 s make about 0.67 s at a steady 60 frames per second.
		Host.Run(40, 1 / 60f);
		Console.WriteLine($"fps {counter.o.text}");

		Job("the pointer opens and closes a door");
		var door = Scenes.Door();
		// Delivered as the pointer would deliver it; the 18 frames after make 1.8 s.
		door.gameObject.SendMessage("OnMouseEnter");
		Console.WriteLine($"open {door.GetComponent<Animation>().IsPlaying("open")}");
		Host.Run(18, Frame);
		Console.WriteLine($"close {door.GetComponent<Animation>().IsPlaying("close")}");
	}
}

// The host's part of the game's scenes, written in code: each method builds the objects that a scene
// or prefab would hold and sets the Inspector fields as the scene would. The tests build on these too.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.SetActive(active);
		return o;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	/// <summary>A prefab: an inactive object that Instantiate copies.</summary>
	public static GameObject Prefab(string name) => Make(name, null, false);

	/// <summary>An Animation with the named clips, each half a second long.</summary>
	public static Animation Anim(GameObject o, params string[] clips)
	{
		var a = o.AddComponent<Animation>();
		foreach (var c in clips) a.AddClip(new AnimationClip { length = 0.5f }, c);
		return a;
	}

	/// <summary>A trigger collider named as the scripts expect, a unit box at position.</summary>
	public static Collider Contact(string name, Vector3 position, Transform parent = null)
	{
		var c = Add<BoxCollider>(name, parent);
		c.transform.position = position;
		return c;
	}

	/// <summary>An arrow flying along its own forward axis; its collider "arrow" sits on a child.</summary>
	public static Collider Arrow(Vector3 position, float yaw)
	{
		var arrow = Make("arrow shaft");
		arrow.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return Contact("arrow", position, arrow.transform);
	}

	static GameObject[] Bars(string name, int count) => Enumerable.Range(1, count).Select(i => Make(name + " bar " + i, null, false)).ToArray();

	static AudioClip[] Sounds(string name, int count) => Enumerable.Range(1, count).Select(i => new AudioClip { name = name + i }).ToArray();

	static GameObject Button(string name)
	{
		var b = Make(name, null, false);
		Make("icon", b.transform, false);
		return b;
	}

	/// <summary>What earlier play leaves saved: coins, some upgrade levels, life and one unlimited offer.</summary>
	public static void SavedGame()
	{
		PlayerPrefs.SetInt("coins", 5200);
		PlayerPrefs.SetInt("s1damage", 2);
		PlayerPrefs.SetInt("s2damage", 4);
		PlayerPrefs.SetInt("s4damage", 30);
		PlayerPrefs.SetInt("forearm", 1);
		PlayerPrefs.SetInt("life", 105);
		PlayerPrefs.SetInt("ubowandarrow", 1);
	}

	/// <summary>The upgrade screen: Armoury with its texts, bars, colour markers, materials and offers.</summary>
	public static Armoury Shop(bool ingame = false)
	{
		Add<callad>("ad");
		var shop = Add<Armoury>("Armoury");
		shop.ingame = ingame;
		shop.inapp = Add<myinapp>("inapp");
		shop.a = shop.gameObject.AddComponent<AudioSource>();
		shop.xptext = Add<Text>("coins");
		shop.costpunch = Add<Text>("punch cost");
		shop.costkick = Add<Text>("kick cost");
		shop.costforehead = Add<Text>("forehead cost");
		shop.costsleepdart = Add<Text>("sleep dart cost");
		shop.costshockwave = Add<Text>("shockwave cost");
		shop.costforearm = Add<Text>("forearm cost");
		shop.costcalf = Add<Text>("calf cost");
		shop.costarmour = Add<Text>("armour cost");
		shop.lifeadded = Add<Text>("life added");
		shop.damagetext = Add<Text>("damage");
		shop.damage_special_text = Add<Text>("special damage");
		shop.scalespunch = Bars("punch", 4);
		shop.scaleskick = Bars("kick", 4);
		shop.scalesforehead = Bars("forehead", 4);
		shop.scalessleepdart = Bars("sleep dart", 2);
		shop.scalesshockwave = Bars("shockwave", 2);
		shop.scalesforearm = Bars("forearm", 4);
		shop.scalescalf = Bars("calf", 4);
		shop.scalesarmour = Bars("armour", 4);
		shop.colorselections = Bars("suit colour", 3);
		shop.colorselections_armour = Bars("armour colour", 3);
		shop.n_textures = new[] { "black", "red", "green" }.Select(n => new Texture { name = n + " suit" }).ToArray();
		shop.tat_textures = new[] { "black", "red", "green" }.Select(n => new Texture { name = n + " tattoo suit" }).ToArray();
		shop.suit = new Material { name = "suit" };
		shop.armourColours = new[] { new Color(0.8f, 0.7f, 0.2f), new Color(0.6f, 0.6f, 0.6f), new Color(0.5f, 0.1f, 0.1f) };
		shop.armourMaterials = new[] { new Material { name = "chest" }, new Material { name = "shoulders" } };
		shop.uarrows = Make("unlimited arrows offer");
		shop.uzeus = Make("unlimited zeus offer");
		return shop;
	}

	/// <summary>An enemy with the children its Start looks up, set as a level sets zeus power and the bow.</summary>
	public static villain Enemy()
	{
		StatesCS.zeuspower = StatesCS.bowandarrow = true;
		StatesCS.hitcount = StatesCS.arrowhitcount = 0;
		var player = Add<BoxCollider>("Player").gameObject;
		player.transform.position = new Vector3(3, 0, 4);
		var root = Make("villain");
		root.AddComponent<CapsuleCollider>();
		root.AddComponent<SphereCollider>();
		root.AddComponent<AudioSource>();
		var v = root.AddComponent<villain>();
		var model = Make("model", root.transform);
		Anim(model, "die1", "die2", "die3", "die4");
		var body = Anim(Make("orc", model.transform), "idle", "run", "hit", "rise", "sup", "supattack", "attack0", "die0");
		body["idle"].wrapMode = body["run"].wrapMode = WrapMode.Loop;
		Make("go", root.transform, false);
		var life = Make("Life", root.transform, false);
		Make("Life", life.transform);
		var gone = Make("GoneLife", life.transform);
		Anim(gone, "gonelife");
		Add<TextMesh>("life", gone.transform);
		Make("Life", Make("Sup", root.transform, false).transform);
		Add<BoxCollider>("road block", root.transform);
		v.player = player;
		v.startlife = 1000;
		v.supgap = 4;
		v.attacktypescount = 1;
		v.die_types = 1;
		v.sshield = new AudioClip { name = "shield" };
		v.sflesh = Sounds("flesh", 3);
		v.spark = Prefab("spark");
		v.sup_power = Prefab("sup power");
		v.bloodPrefab = Prefab("blood");
		v.spirit = Prefab("spirit");
		v.villaingoon = Add<BoxCollider>("goon collider");
		v.villaingoon.enabled = false;
		v.hitcount = Add<Text>("hit count");
		v.hitanim = Anim(Make("hit count effect"), "gonehit");
		v.hitbutton = Button("zeus button");
		v.arrowbutton = Button("arrow button");
		v.hitbar = Add<Image>("zeus bar");
		v.arrowhitbar = Add<Image>("arrow bar");
		return v;
	}

	/// <summary>A boss with the bar layout its Start reads by child index, its clips, buttons and targets.</summary>
	public static villainCommon Boss(bool weak = true)
	{
		StatesCS.zeuspower = StatesCS.bowandarrow = true;
		StatesCS.hitcount = StatesCS.arrowhitcount = 0;
		var b = Add<villainCommon>("boss");
		b.gameObject.AddComponent<AudioSource>();
		b.initially_weak = weak;
		b.normally_shielded = true;
		b.barSet = Make("bar set");
		b.barSet.AddComponent<RectTransform>();
		var bars = Make("bars", Make("frame", b.barSet.transform).transform).transform;
		var lifebars = Make("life bars", bars).transform;
		Make("back", lifebars);
		Add<Image>("life", lifebars);
		Add<Image>("mid point", lifebars);
		Add<Text>("remaining life", bars);
		var gone = Make("gone life", bars);
		Anim(gone, "goneherolife");
		Add<Text>("gone life text", gone.transform);
		b.childanim = Anim(Make("body", b.transform), "idle", "hit", "weak");
		b.startlife = 1000;
		b.mid_life_percent = 50;
		b.end_life_percent = 10;
		b.mid_target = Make("mid target", null, false);
		b.target = Make("target", null, false);
		b.sflesh = Sounds("flesh", 3);
		b.sshielded = Sounds("shield", 1);
		b.spark = Prefab("spark");
		b.bloodPrefab = Prefab("blood");
		b.hitbutton = Button("zeus button");
		b.arrowbutton = Button("arrow button");
		b.hitbar = Add<Image>("zeus bar");
		b.arrowhitbar = Add<Image>("arrow bar");
		return b;
	}

	/// <summary>A trigger zone whose first child, a light, starts hidden.</summary>
	public static ChildActiveOnPlayer PlayerZone()
	{
		var zone = Add<ChildActiveOnPlayer>("zone");
		Make("light", zone.transform, false);
		return zone;
	}

	public static ManualControl Joystick()
	{
		var control = Add<ManualControl>("control");
		control.Joystick = Add<EasyJoystick>("joystick");
		return control;
	}

	/// <summary>The main camera, a Monster spawner with its enemy prefab, and a rock to touch.</summary>
	public static Monster Monsters()
	{
		Add<Camera>("Main Camera");
		var m = Add<Monster>("spawner");
		m.enemy = Prefab("enemy");
		Make("rock");
		return m;
	}

	public static FramerateCounter Counter()
	{
		var f = Add<FramerateCounter>("fps");
		f.o = Add<Text>("fps text");
		return f;
	}

	public static animation Door()
	{
		var door = Add<animation>("door");
		Anim(door.gameObject, "open", "close");
		return door;
	}
}

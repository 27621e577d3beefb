/*
 * Exercises an ordinary enemy built by Scenes.Enemy: its chase and attack states driven by player
 * contacts, how each hit kind drains life, its meters and buttons, arrow deflection, the special
 * attack and death. Build applies the optional field changes before the first frame and, by
 * default, sends the player's collider twice so the enemy is already attacking. Hits are contacts
 * placed by Hit, by default on the z axis at distance 9, and sent with Enter or Exit straight to
 * the enemy. Life is read from the Life child's y scale, with 1000 life implied by the readouts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
	villain v;
	Animation body;

	/// <summary>
	/// Pass fighting: false to start from idle; otherwise the two player contacts leave the enemy
	/// in its looping attack.
	/// </summary>
	void Build(bool fighting = true, System.Action<villain> set = null)
	{
		v = Scenes.Enemy();
		set?.Invoke(v);
		// The Animation is taken from the first grandchild, so the Enemy prefab's child order must
		// keep the body there.
		body = v.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
		Host.Run(1, Frame);
		if (!fighting) return;
		Enter(v.player.GetComponent<Collider>());
		Enter(v.player.GetComponent<Collider>());
	}

	void Enter(Collider c) => v.gameObject.SendMessage("OnTriggerEnter", c);
	void Exit(Collider c) => v.gameObject.SendMessage("OnTriggerExit", c);
	Collider Hit(string name, float x = 0, float z = 9) => Scenes.Contact(name, new Vector3(x, 0, z));
	float LifeBar => v.transform.Find("Life").Find("Life").localScale.y;
	string GoneLife => v.transform.Find("Life").Find("GoneLife").Find("life").GetComponent<TextMesh>().text;
	/// <summary>
	/// Reads activeSelf, not activeInHierarchy, so only the child's own flag is checked.
	/// </summary>
	bool Active(string child) => v.transform.Find(child).gameObject.activeSelf;

	[Fact]
	public void PlayerContactsChaseAttackAndStop()
	{
		Build(fighting: false);
		var player = v.player.GetComponent<Collider>();
		// The first contact starts the chase and shows "go" and the life bar; the second switches
		// to a looping attack; each exit steps back one stage.
		Enter(player);
		Assert.True(Active("go") && Active("Life") && body.IsPlaying("run"));
		Enter(player);
		Assert.True(!Active("go") && body.IsPlaying("attack0"));
		Assert.Equal(WrapMode.Loop, body["attack0"].wrapMode);
		Exit(player);
		Assert.True(Active("go") && body.IsPlaying("run"));
		Exit(player);
		Assert.True(!Active("go") && !Active("Life") && body.IsPlaying("idle"));
	}

	[Fact]
	public void GoonRisesBackwardsBeforeTheChase()
	{
		Build(fighting: false, e => e.goon = true);
		Enter(v.player.GetComponent<Collider>());
		Assert.True(body.IsPlaying("rise") && !Active("go"));
		// A goon first plays rise backwards at speed −1.5; about 0.4 s later it is running, but
		// the "go" marker is expected only after another 1.1 s.
		Assert.Equal(-1.5f, body["rise"].speed);
		Host.Run(4, Frame);
		Assert.True(body.IsPlaying("run") && !Active("go"));
		Host.Run(11, Frame);
		Assert.True(Active("go"));
	}

	[Fact]
	public void SwordHitInsideTheBodyBoxDrainsLifeThenAttacksAgain()
	{
		Build();
		// A sword at x 1 is inside the box and takes 1 of 1000 life; the blood is expected to
		// spawn halfway between the enemy and the contact, at x 0.5.
		Enter(Hit("sword", 1, 0));
		Assert.Equal((0.999f, "-1"), (LifeBar, GoneLife));
		Assert.True(body.IsPlaying("hit"));
		Assert.Contains(Host.log, l => l.StartsWith("sound: flesh"));
		Assert.Equal("(0.50, 0.00, 0.00)", Host.objects.Single(o => o.name == "blood(Clone)").transform.position.ToString());
		// After eight frames the hit is expected to give way to the attack again.
		Host.Run(8, Frame);
		Assert.True(body.IsPlaying("attack0"));
	}

	[Fact]
	public void SwordBoxIsWiderThanSuperswordBox()
	{
		Build();
		// A supersword at 1.9 misses where a sword at 1.9 lands, and a sword at 2.1 misses, so the
		// sword box is wider; a supersword at −1.4 still lands, taking life to 0.998.
		Enter(Hit("supersword", 1.9f, 0));
		Enter(Hit("sword", 2.1f, 0));
		Assert.Equal(1f, LifeBar);
		Enter(Hit("sword", 1.9f, 0));
		Assert.Equal(0.999f, LifeBar);
		Enter(Hit("supersword", -1.4f, 0));
		Assert.Equal(0.998f, LifeBar);
	}

	[Fact]
	public void DistantHitsAndContactCounting()
	{
		Build();
		Enter(Hit("fire"));
		// Fire takes 200 (bar 0.8) and the cut blade 500 (bar 0.3).
		Assert.Equal((0.8f, "-200"), (LifeBar, GoneLife));
		Enter(Hit("heroincutblade"));
		Assert.Equal(0.3f, LifeBar, 3);
		var zeus = Hit("zeuspower");
		// With an exit in between, these four zeus contacts leave life at 0.3; the fifth takes 20,
		// to 0.28.
		Enter(zeus);
		Exit(zeus);
		Enter(zeus);
		Enter(zeus);
		Assert.Equal(0.3f, LifeBar, 3);
		Enter(zeus);
		Assert.Equal("-20", GoneLife);
		Assert.Equal(0.28f, LifeBar, 3);
		for (int i = 0; i < 2; i++) Enter(Scenes.Arrow(new Vector3(0, 1, 2), 180));
		// The first four arrows, two of them after a 1.6 s pause, take nothing; the fifth takes 20
		// (0.28 → 0.26), and its shaft is expected to be gone after one frame.
		Host.Run(16, Frame);
		for (int i = 0; i < 2; i++) Enter(Scenes.Arrow(new Vector3(0, 1, 2), 180));
		Assert.Equal(0.28f, LifeBar, 3);
		var third = Scenes.Arrow(new Vector3(0, 1, 2), 180);
		var shaft = third.transform.parent.gameObject;
		Enter(third);
		Assert.Equal(0.26f, LifeBar, 3);
		Host.Run(1, Frame);
		Assert.DoesNotContain(shaft, Host.objects);
	}

	[Fact]
	public void MetersFillThenShowTheirButtons()
	{
		Build();
		Enter(Hit("supersword", 0, 0));
		// One supersword hit is expected to show "+1" and set each meter to a tenth, so ten counts
		// fill it.
		Assert.Equal((1, "+1", 0.1f, 0.1f), (StatesCS.hitcount, v.hitcount.text, v.hitbar.fillAmount, v.arrowhitbar.fillAmount));
		// Meters at 10 make the next hit show both buttons and their icons and set both charged
		// flags.
		StatesCS.hitcount = StatesCS.arrowhitcount = 10;
		Enter(Hit("supersword", 0, 0));
		Assert.True(v.hitbutton.activeSelf && v.hitbutton.transform.Find("icon").gameObject.activeSelf && StatesCS.zeuspowercharged);
		Assert.True(v.arrowbutton.activeSelf && v.arrowbutton.transform.Find("icon").gameObject.activeSelf && StatesCS.arrowcharged);
	}

	[Fact]
	public void WithZeusPowerOffAFullMeterStartsAgain()
	{
		Build();
		// With zeuspower off, a hit on a full meter resets hitcount to 0 and shows no button; the
		// next hit is expected to read 2 and "+2".
		StatesCS.zeuspower = false;
		StatesCS.hitcount = 10;
		Enter(Hit("sword", 0, 0));
		Assert.Equal(0, StatesCS.hitcount);
		Assert.False(v.hitbutton.activeSelf);
		Enter(Hit("sword", 0, 0));
		Assert.Equal((2, "+2"), (StatesCS.hitcount, v.hitcount.text));
	}

	[Fact]
	public void IdleDeflectorTurnsTheArrowAwayAndTakesNoDamage()
	{
		Build(fighting: false);
		v.arrowdeflector = true;
		Collider arrow = null;
		for (int i = 0; i < 3; i++) Enter(arrow = Scenes.Arrow(new Vector3(0, 1, 2), 180));
		// An idle deflector is expected to turn the third arrow to face +z, leave one spark, play
		// a shield sound and take no life; GoneLife may still be null, hence the ?? "".
		Assert.True((arrow.transform.parent.rotation * new Vector3(0, 0, 1)).z > 0);
		Assert.Equal(36.87f, v.transform.rotation.eulerAngles.y, 2);
		Assert.True(Host.objects.Single(o => o.name == "spark(Clone)").activeSelf);
		Assert.True(Logged("sound: shield"));
		Assert.True(body.IsPlaying("attack0"));
		Assert.Equal((1f, ""), (LifeBar, GoneLife ?? ""));
		// After the player contact starts the chase, three more arrows are expected to take 20
		// again.
		Enter(v.player.GetComponent<Collider>());
		for (int i = 0; i < 3; i++) Enter(Scenes.Arrow(new Vector3(0, 1, 2), 180));
		Assert.Equal("-20", GoneLife);
	}

	[Fact]
	public void SpecialAttackChargesWhileFightingThenAttackResumes()
	{
		// With sup set, the special bar is half full after 2 s, and between 2 s and 4.1 s the sup
		// power spawns and the sup clip plays; 2 s later the attack is expected to resume.
		Build(set: e => e.sup = true);
		Host.Run(20, Frame);
		Assert.Equal(0.5f, v.transform.Find("Sup").Find("Life").localScale.y, 2);
		Assert.DoesNotContain(Host.objects, o => o.name == "sup power(Clone)");
		Host.Run(21, Frame);
		Assert.Contains(Host.objects, o => o.name == "sup power(Clone)");
		Assert.True(body.IsPlaying("sup"));
		Assert.Equal(0.5f, body["supattack"].speed);
		Host.Run(20, Frame);
		Assert.True(body.IsPlaying("attack0"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void DeathAtZeroLife(bool withBlock)
	{
		// Child 4 is the road block; detaching it shows that the road block's collider is disabled
		// only while it is still a child of the enemy.
		Build(fighting: false, e => { e.goon = e.roadblock = true; if (!withBlock) e.transform.GetChild(4).parent = null; });
		// Two 500 hits take life to 0, which is expected to disable both colliders, hide the bar
		// and "go", start die0 and enable villaingoon.
		Enter(Hit("heroincutblade"));
		Enter(Hit("heroincutblade"));
		Assert.Equal((0f, "-500"), (LifeBar, GoneLife));
		Assert.Equal("orc", Host.objects.Single(o => o.name == "spirit(Clone)").transform.parent.name);
		Assert.True(body.IsPlaying("die0"));
		Assert.True(!Active("Life") && !Active("go"));
		Assert.False(v.GetComponent<CapsuleCollider>().enabled || v.GetComponent<SphereCollider>().enabled);
		Assert.Equal(withBlock, !GameObject.Find("road block").GetComponent<Collider>().enabled);
		Assert.True(v.villaingoon.enabled);
		// The body is expected to remain after 5.9 s and to be destroyed by 6.1 s.
		Host.Run(59, Frame);
		Assert.NotNull(GameObject.Find("villain"));
		Host.Run(2, Frame);
		Assert.Null(GameObject.Find("villain"));
	}
}

/*
 * Drives a single boss built by Scenes.Boss through scripted trigger contacts and checks its life
 * readout, meters, animations and end states. Each test calls Build, which creates the boss, lets
 * the optional callback change its fields before any frame runs, and then advances one frame.
 * Enter sends OnTriggerEnter straight to the boss with a named contact, so hits land without
 * physics. The bar properties read fixed child indexes under barSet, so they depend on the
 * hierarchy Scenes builds. Host.NewScene in the middle of a test clears the scene so a second boss
 * can be built.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossTests : SceneTest
{
	villainCommon b;

	/// <summary>
	/// The callback runs before the first frame, so fields it sets are in place when the boss's
	/// first update reads them.
	/// </summary>
	void Build(bool weak = true, System.Action<villainCommon> set = null)
	{
		b = Scenes.Boss(weak);
		set?.Invoke(b);
		Host.Run(1, Frame);
	}

	/// <summary>
	/// The contact sits on the z axis at distance z; most distant hit kinds are sent at 9, and z
	/// decides whether sword and supersword land inside their boxes.
	/// </summary>
	void Enter(string name, float z = 1) => b.gameObject.SendMessage("OnTriggerEnter", Scenes.Contact(name, new Vector3(0, 0, z)));
	/// <summary>
	/// Every bar property below indexes from this node, so reordering the bar prefab's children
	/// breaks them all.
	/// </summary>
	Transform Bars => b.barSet.transform.GetChild(0).GetChild(0);
	float LifeBar => Bars.GetChild(0).GetChild(1).GetComponent<Image>().fillAmount;
	string Remaining => Bars.GetChild(1).GetComponent<Text>().text;
	string GoneLife => Bars.GetChild(2).GetChild(0).GetComponent<Text>().text;

	[Fact]
	public void WeakBossTakesEveryHitKind()
	{
		// A life of 1000 is implied by the readouts: one sword hit gives "999" left, "-1" lost and
		// a bar of 999/1000.
		Build(set: boss => boss.hit_anim_speed = 0.5f);
		Enter("sword");
		Assert.Equal(("999", "-1", 0.999f), (Remaining, GoneLife, LifeBar));
		Assert.Equal(0.5f, b.childanim["hit"].speed);
		Assert.True(b.childanim.IsPlaying("hit"));
		Assert.Equal((0.2f, 0.2f), (b.hitbar.fillAmount, b.arrowhitbar.fillAmount));
		// Eleven frames of 0.1 s pass before the weak clip is expected to follow hit, which here
		// runs at half speed.
		Host.Run(11, Frame);
		Assert.True(b.childanim.IsPlaying("weak"));
		Enter("supersword");
		Enter("fire", 9);
		Enter("heroincutblade", 9);
		Enter("zeuspower", 9);
		// The running total is 999 − 1 − 200 − 500 − 20 = 278, and GoneLife shows only the last
		// hit, the zeus power's 20.
		Assert.Equal(("278", "-20"), (Remaining, GoneLife));
		var arrow = Scenes.Arrow(new Vector3(0, 1, 1), 180);
		b.gameObject.SendMessage("OnTriggerEnter", arrow);
		// The arrow takes another 20 (278 → 258), and the arrow counter is expected to read 4 by
		// now.
		Assert.Equal(("258", 4), (Remaining, StatesCS.arrowhitcount));
		// The hit arrow's shaft is expected to be gone after one frame, not at the moment of
		// impact.
		Host.Run(1, Frame);
		Assert.DoesNotContain(Host.objects, o => o.name == "arrow shaft");
	}

	[Fact]
	public void MetersShowButtonsAndAMissingWeakClipStaysInHit()
	{
		// This body has only idle and hit clips, so after the hit it is expected to stay in hit,
		// with no weak clip to go to.
		Build(set: boss => boss.childanim = Scenes.Anim(Scenes.Make("plain body"), "idle", "hit"));
		// Both meters are set to 10 so that the next hit fills them and shows their buttons.
		StatesCS.hitcount = StatesCS.arrowhitcount = 10;
		Enter("supersword");
		Assert.Equal("999", Remaining);
		Assert.True(b.hitbutton.activeSelf && b.hitbutton.transform.Find("icon").gameObject.activeSelf && StatesCS.zeuspowercharged);
		Assert.True(b.arrowbutton.activeSelf && StatesCS.arrowcharged);
		Assert.True(b.childanim.IsPlaying("hit"));
	}

	[Fact]
	public void ShieldedBossOnlySparks()
	{
		Build(weak: false);
		Enter("sword");
		Enter("zeuspower", 9);
		// A shielded boss takes no life and adds nothing to hitcount, but each of the two hits
		// leaves one spark and one shield sound.
		Assert.Equal(("1000", 0), (Remaining, StatesCS.hitcount));
		Assert.Equal(2, Host.objects.Count(o => o.name == "spark(Clone)" && o.activeSelf));
		Assert.Equal(2, Host.log.Count(l => l == "sound: shield1"));
		// The scene is reset so the second boss starts alone; with normally_shielded cleared, a
		// sword hit is expected to make no spark.
		Host.NewScene("game");
		Build(weak: false, boss => boss.normally_shielded = false);
		Enter("sword");
		Assert.DoesNotContain(Host.objects, o => o.name == "spark(Clone)");
	}

	[Fact]
	public void SwordBoxIsFixedSuperswordBoxIsTheBossWidth()
	{
		// With villain_width 2, a sword at 2.1 and a supersword at 3.1 both miss, while a
		// supersword at 2.4 lands.
		Build(set: boss => boss.villain_width = 2);
		Enter("sword", 2.1f);
		Enter("supersword", 3.1f);
		Assert.Equal("1000", Remaining);
		Enter("supersword", 2.4f);
		Assert.Equal("999", Remaining);
	}

	[Fact]
	public void BelowTheMidPointTheMidTargetShows()
	{
		Build(set: boss => boss.show_mid_point = true);
		// The mid-point marker sits at half the bar.
		Assert.Equal(0.5f, Bars.GetChild(0).GetChild(2).GetComponent<Image>().fillAmount);
		Enter("heroincutblade", 9);
		Assert.False(b.mid_target.activeSelf);
		Enter("sword");
		Assert.True(b.mid_target.activeSelf);
		Host.NewScene("game");
		// With has_mid_cutscene also set, the mid target stays hidden even after life falls below
		// half.
		Build(set: boss => boss.show_mid_point = boss.has_mid_cutscene = true);
		Enter("heroincutblade", 9);
		Enter("heroincutblade", 9);
		Assert.False(b.mid_target.activeSelf);
	}

	[Fact]
	public void AtEndLifeTheTargetShowsAndTheBossHides()
	{
		Build();
		Enter("heroincutblade", 9);
		Enter("fire", 9);
		Enter("fire", 9);
		// 1000 − 500 − 200 − 200 = 100, which is where the target is expected to show and the boss
		// to hide.
		Assert.Equal("100", Remaining);
		Assert.True(b.target.activeSelf);
		Assert.False(b.gameObject.activeSelf);
		Host.NewScene("game");
		// With end_life_percent 0 the boss falls to 0; it is then re-enabled so a further hit can
		// show that life stays at 0 and that "villaindead" is logged exactly once.
		Build(set: boss => boss.end_life_percent = 0);
		Enter("heroincutblade", 9);
		Enter("heroincutblade", 9);
		Assert.Equal("0", Remaining);
		b.gameObject.SetActive(true);
		Enter("fire", 9);
		Assert.Equal("0", Remaining);
		Assert.Single(Host.log, "villaindead".Equals);
	}
}

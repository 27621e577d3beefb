using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// Counts the lit level bars, which is how each upgrade's level is shown.
	/// </summary>
	static int On(GameObject[] bars) => bars.Count(b => b.activeSelf);

	Armoury Open(bool ingame = false)
	{
		var shop = Scenes.Shop(ingame);
		Host.Run(1, Frame);
		return shop;
	}

	[Fact]
	public void OpenShowsSavedCoinsLevelsAndOffers()
	{
		Scenes.SavedGame();
		var s = Open();
		Assert.Equal("5200", s.xptext.text);
		Assert.Equal(new[] { "1500", "FULL", "500" }, new[] { s.costpunch.text, s.costkick.text, s.costforehead.text });
		Assert.Equal(new[] { 2, 4, 0 }, new[] { On(s.scalespunch), On(s.scaleskick), On(s.scalesforehead) });
		Assert.Equal(new[] { "1600", "800" }, new[] { s.costsleepdart.text, s.costshockwave.text });
		Assert.Equal(1, On(s.scalessleepdart));
		Assert.Equal(new[] { "1000", "500", "500" }, new[] { s.costforearm.text, s.costcalf.text, s.costarmour.text });
		Assert.Equal("6/12", s.damagetext.text);
		Assert.Equal("10/50", s.damage_special_text.text);
		Assert.Equal("5/150", s.lifeadded.text);
		Assert.Equal("red suit", s.suit.mainTexture.name);
		Assert.True(s.colorselections_armour[1].activeSelf);
		Assert.False(s.uarrows.activeSelf);
		Assert.True(s.uzeus.activeSelf);
	}

	[Fact]
	public void StrikeUpgradesBillUntilFull()
	{
		PlayerPrefs.SetInt("coins", 7000);
		var s = Open();
		Assert.Equal("0/12", s.damagetext.text);
		s.buypunch();
		// Punch costs rise by 500 per level over four levels: 500 + 1000 + 1500 + 2000 = 5000, so
		// 7000 falls to 2000, and the fifth call in the loop bills nothing because the punch is
		// full.
		Assert.Equal(("6500", 1, "1000", "1/12"), (s.xptext.text, On(s.scalespunch), s.costpunch.text, s.damagetext.text));
		for (int i = 0; i < 4; i++) s.buypunch();
		Assert.Equal(("2000", 4, "FULL", "4/12"), (s.xptext.text, On(s.scalespunch), s.costpunch.text, s.damagetext.text));
		s.buykick();
		s.buyforehead();
		// Kick and forehead take 500 each; the strike total counts levels out of 12, three strikes
		// of four levels each.
		Assert.Equal(("1000", "1000", "1000", "6/12"), (s.xptext.text, s.costkick.text, s.costforehead.text, s.damagetext.text));
		Assert.Equal(1, On(s.scaleskick) * On(s.scalesforehead));
	}

	[Fact]
	public void WeaponUpgradesStoreDamage20To30To45()
	{
		PlayerPrefs.SetInt("coins", 5000);
		var s = Open();
		s.buysleepdart();
		// The dart has two levels, priced 800 and 1600, that raise s4damage from 20 to 30 to 45;
		// the third call bills nothing. The special text fits damage above 20 summed over both
		// weapons: 10, then 25, and with s5damage raised from 25 to 30, 25 + 10 = 35 out of 50.
		Assert.Equal((30, "4200", "1600", "10/50"), (PlayerPrefs.GetInt("s4damage"), s.xptext.text, s.costsleepdart.text, s.damage_special_text.text));
		s.buysleepdart();
		s.buysleepdart();
		Assert.Equal((45, "2600", "FULL", 2, "25/50"), (PlayerPrefs.GetInt("s4damage"), s.xptext.text, s.costsleepdart.text, On(s.scalessleepdart), s.damage_special_text.text));
		PlayerPrefs.SetInt("s5damage", 25);
		s.buyshockwave();
		Assert.Equal((30, "1800", "35/50"), (PlayerPrefs.GetInt("s5damage"), s.xptext.text, s.damage_special_text.text));
	}

	[Fact]
	public void HealthUpgradesAddFiveTimesTheNewLevel()
	{
		PlayerPrefs.SetInt("coins", 9000);
		PlayerPrefs.SetInt("armour", 3);
		var s = Open();
		s.buyforearm();
		s.buyforearm();
		s.buycalf();
		s.buyarmour();
		// Each new level adds five times its number: forearm 5 + 10, calf 5 and armour level 4
		// adds 20, 40 in all, giving 140 life. Their costs are 500 + 1000 + 500 + 2000 = 4000, so
		// 9000 leaves 5000.
		Assert.Equal((140, "40/150"), (PlayerPrefs.GetInt("life"), s.lifeadded.text));
		Assert.Equal(("1500", "1000", "FULL", 4), (s.costforearm.text, s.costcalf.text, s.costarmour.text, On(s.scalesarmour)));
		Assert.Equal("5000", s.xptext.text);
	}

	[Fact]
	public void SuitArmourColoursAndBelt()
	{
		var s = Open();
		s.gogreen();
		Assert.Equal(new[] { false, false, true }, s.colorselections.Select(o => o.activeSelf));
		Assert.Equal("green suit", s.suit.mainTexture.name);
		PlayerPrefs.SetInt("completed", 4);
		// completed is set to 4 before the black choice, which is expected to give the tattoo
		// texture.
		s.goblack();
		Assert.Equal("black tattoo suit", s.suit.mainTexture.name);
		s.armourcolor3();
		Assert.Equal(new[] { false, false, true }, s.colorselections_armour.Select(o => o.activeSelf));
		Assert.All(s.armourMaterials, m => Assert.Equal(s.armourColours[2], m.GetColor("_Color")));
		// The belt is stored as 0 or 1, and each toggle flips it; the default of 1 in GetInt reads
		// an unset belt as worn.
		s.togglebelt();
		Assert.Equal(0, PlayerPrefs.GetInt("belt", 1));
		s.togglebelt();
		Assert.Equal(1, PlayerPrefs.GetInt("belt", 1));
	}

	[Fact]
	public void UnlimitedOfferInShopBillsAndHidesOnce()
	{
		PlayerPrefs.SetInt("coins", 90000);
		var s = Open();
		// The offer takes 40000 (90000 → 50000), hides its button, logs the analytics event, and
		// on a second call only shows the toast.
		s.buyunlimitedarrows();
		Assert.Equal(("50000", false, false), (s.xptext.text, s.uarrows.activeSelf, StatesCS.arrowloaded));
		Assert.True(Logged("analytics: unlimitedarrows purchased0 50000"));
		s.buyunlimitedarrows();
		Assert.True(Logged("toast: Already Purchased!"));
		Assert.Equal(50000, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void UnlimitedOfferInGameBillsAndArms()
	{
		PlayerPrefs.SetInt("coins", 45000);
		var s = Open(ingame: true);
		Assert.Null(s.xptext.text);
		s.buyunlimitedzeus();
		// In play the same 40000 price applies, and the purchase also sets zeuspowercharged and
		// stores uzeuspower as 1.
		Assert.Equal((5000, true, 1), (PlayerPrefs.GetInt("coins"), StatesCS.zeuspowercharged, PlayerPrefs.GetInt("uzeuspower")));
		Assert.True(Logged("analytics: uzeuspower purchased0 5000"));
		s.buyunlimitedzeus();
		Assert.True(Logged("toast: Already Purchased!"));
	}

	[Fact]
	public void TooFewCoinsOffersUnpaidInAppPurchase()
	{
		PlayerPrefs.SetInt("coins", 499);
		var s = Open();
		s.buypunch();
		s.buyunlimitedzeus();
		Assert.Equal(2, Host.log.Count(l => l.StartsWith("in-app purchase offered")));
		// With 499 coins both purchases only offer the unpaid in-app purchase, so coins, levels,
		// prices and the offer button stay as they were.
		Assert.Equal((499, 0, "500"), (PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("s1damage"), s.costpunch.text));
		Assert.True(s.uzeus.activeSelf);
	}

	[Fact]
	public void EscapeGoesHomeWithAnAdOnlyFromTheShop()
	{
		Open(ingame: true);
		Input.keysDown.Add(KeyCode.Escape);
		Host.Run(1, Frame);
		Assert.Equal("game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Host.NewScene("game");
		Open();
		Input.keysDown.Add(KeyCode.Escape);
		Host.Run(1, Frame);
		Assert.True(Logged("ad shown"));
		// From the shop, Escape shows an ad, sets ltl to −1 and loads the "loading" scene, and the
		// frame-end load leaves no live objects.
		Assert.Equal((-1, "loading", 0), (StatesCS.ltl, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, Host.objects.Count));
	}
}

using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
	static int On(GameObject[] bars) => bars.Count(b => b.activeSelf);

	Armoury Open(bool ingame = false)
	{
		var shop = Scenes.Shop(ingame);
		Host.Run(1, Frame);
		return shop;
	}

	[Fact]
	public void S1_OpenShowsSavedCoinsLevelsAndOffers()
	{
		PlayerPrefs.SetInt("coins", 5200);
		PlayerPrefs.SetInt("s1damage", 2);
		PlayerPrefs.SetInt("s2damage", 4);
		PlayerPrefs.SetInt("s4damage", 30);
		PlayerPrefs.SetInt("forearm", 1);
		PlayerPrefs.SetInt("life", 105);
		PlayerPrefs.SetInt("ubowandarrow", 1);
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
}

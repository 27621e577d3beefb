// Does the host's part for each job: builds its scene, sets what earlier play would have saved,
// runs frames, delivers the events Unity would deliver, and prints what the scripts do.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	const float Frame = 0.1f;

	static void Job(string title)
	{
		Host.NewScene("game");
		PlayerPrefs.DeleteAll();
		Console.WriteLine();
		Console.WriteLine("== " + title);
	}

	static int On(GameObject[] bars) => bars.Count(b => b.activeSelf);

	static void ShowShop(Armoury s)
	{
		Console.WriteLine($"coins {s.xptext.text} | punch {s.costpunch.text} ({On(s.scalespunch)} bars), kick {s.costkick.text} ({On(s.scaleskick)}), forehead {s.costforehead.text} ({On(s.scalesforehead)}) | damage {s.damagetext.text}");
		Console.WriteLine($"sleep dart {s.costsleepdart.text} ({On(s.scalessleepdart)}), shockwave {s.costshockwave.text} ({On(s.scalesshockwave)}) | special {s.damage_special_text.text}");
		Console.WriteLine($"forearm {s.costforearm.text} ({On(s.scalesforearm)}), calf {s.costcalf.text} ({On(s.scalescalf)}), armour {s.costarmour.text} ({On(s.scalesarmour)}) | life added {s.lifeadded.text}");
		Console.WriteLine($"suit {s.suit.mainTexture?.name}, armour colour {Array.FindIndex(s.colorselections_armour, o => o.activeSelf) + 1}, offers: arrows {s.uarrows.activeSelf}, zeus {s.uzeus.activeSelf}");
	}

	static void Main()
	{
		Job("S1 the shop opens on saved coins and levels");
		PlayerPrefs.SetInt("coins", 5200);
		PlayerPrefs.SetInt("s1damage", 2);
		PlayerPrefs.SetInt("s2damage", 4);
		PlayerPrefs.SetInt("s4damage", 30);
		PlayerPrefs.SetInt("forearm", 1);
		PlayerPrefs.SetInt("life", 105);
		PlayerPrefs.SetInt("ubowandarrow", 1);
		var shop = Scenes.Shop();
		Host.Run(1, Frame);
		ShowShop(shop);

		Job("S2-S4 strike, weapon and health upgrades, bought until FULL");
		PlayerPrefs.SetInt("coins", 20000);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		for (int i = 0; i < 5; i++) { shop.buypunch(); shop.buysleepdart(); shop.buyforearm(); }
		shop.buykick();
		shop.buyforehead();
		shop.buyshockwave();
		shop.buycalf();
		shop.buyarmour();
		ShowShop(shop);

		Job("S5 suit colour, armour colour and belt");
		PlayerPrefs.SetInt("completed", 4);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		shop.gogreen();
		shop.armourcolor3();
		shop.togglebelt();
		ShowShop(shop);
		Console.WriteLine($"chest {shop.armourMaterials[0].GetColor("_Color")}, belt {PlayerPrefs.GetInt("belt", 1)}");

		Job("S6 unlimited arrows in the shop, unlimited zeus in game, then again");
		PlayerPrefs.SetInt("coins", 90000);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		shop.buyunlimitedarrows();
		shop.buyunlimitedarrows();
		shop.ingame = true;
		shop.buyunlimitedzeus();
		ShowShop(shop);
		Console.WriteLine($"coins saved {PlayerPrefs.GetInt("coins")}, StatesCS.zeuspowercharged {StatesCS.zeuspowercharged}");

		Job("S7 too few coins: the in-app purchase is offered");
		PlayerPrefs.SetInt("coins", 300);
		shop = Scenes.Shop();
		Host.Run(1, Frame);
		shop.buykick();
		ShowShop(shop);

		Job("S8 Escape goes home");
		Scenes.Shop();
		Host.Run(1, Frame);
		Input.keysDown.Add(KeyCode.Escape);
		Host.Run(1, Frame);
		Console.WriteLine($"StatesCS.ltl {StatesCS.ltl}, scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}, objects left {Host.objects.Count}");
	}
}

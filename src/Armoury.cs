/*
 * Runs an upgrade shop paid for with the "coins" balance, persisting every level, colour and
 * purchase flag in PlayerPrefs. Each buy method rereads its level from PlayerPrefs and checks the
 * price against the cached xp. If the player can afford it, bill deducts and saves the coins, the
 * new level is stored, and the matching refresh method redraws the level markers, the next price
 * or FULL, and the totals. When coins fall short, the buy method calls inapp.buycoins instead.
 * Outside the game, refresh loads everything at Start. In game mode Start skips refresh, and the
 * unlimited purchases bill through bill_ingame, which updates no UI text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Armoury : MonoBehaviour {

	public myinapp inapp;
	public AudioSource a;

	//ui
	public bool ingame;
	public Text xptext;
	
	public Text costpunch;
	public Text costkick;
	public Text costforehead;
	public Text costsleepdart;
	public Text costshockwave;

	public Text costforearm;
	public Text costcalf;
	public Text costarmour;

	public Text lifeadded;

	public Texture[] tat_textures;
	public Texture[] n_textures;

	//damage
	int fistdamage;
	int kickdamage;
	int foreheaddamage;
	
	int dartdamage;
	int wavedamage;

	//xp
	int xp;
	
	//suit
	int pospunch;
	/// <summary>
	/// Level markers for each upgrade; refresh methods activate the first level-many entries, so
	/// the four-level upgrades need at least four entries and the two weapon upgrades at least two.
	/// </summary>
	public GameObject[] scalespunch;

	int poskick; 
	public GameObject[] scaleskick;
	
	int posforehead;
	public GameObject[] scalesforehead;
	
	int possleepdart;
	public GameObject[] scalessleepdart;

	int posshockwave;
	public GameObject[] scalesshockwave;


	int posforearm;
	public GameObject[] scalesforearm;
	
	int poscalf;
	public GameObject[] scalescalf;

	int posarmour;
	public GameObject[] scalesarmour;


	public GameObject[] colorselections;
	public GameObject[] colorselections_armour;
	/// <summary>
	/// Shared by the suit and armour colour refreshes, so it holds whichever index was loaded last.
	/// </summary>
	int color;

	public GameObject[] earselections;
	int ear;

	public GameObject beltselection;
	int belt;
	
	//cost
	int cost;
	
	//colors
	public Material suit;

	public GameObject[] horns;
	public GameObject[] hornselections;
	int hornno;


	//cost multiplier
	int costmultiplier;
	int costmultiplierhealth;
	int costmultiplierweapons;


	int damage;
	public Text damagetext;
	
	int damage_special;
	public Text damage_special_text;

	public Color[] armourColours;
	public Material[] armourMaterials;

	public GameObject uarrows;
	public GameObject uzeus;



	void Start () {
		// Prices are (level+1)*100*multiplier; for example, punch at level 2 costs 3*100*5 = 1500
		// and a health item at level 0 costs 500.
		costmultiplier = 5;
		costmultiplierhealth = 5;
		costmultiplierweapons = 8;
		print(""+PlayerPrefs.GetInt("completed",0));


		// In game mode nothing is loaded here, so xp stays 0 until refreshxp_var runs in one of
		// the unlimited purchases.
		if(!ingame)	refresh();
	}

	void ad(){
		// Calls showad on the callad component of an object named ad, and only when such an object
		// exists.
		if(GameObject.Find("ad")!=null){
			GameObject.Find("ad").GetComponent<callad>().showad();
		}
	}

	void Update () {
		// Unity reports the Android back key as Escape, so back also returns home, but only
		// outside the game.
		if(Input.GetKeyDown(KeyCode.Escape)&&!ingame){
			home();
		}
	}

	public void home(){
		ad();
		StatesCS.ltl = -1;
		loadingscene();
	}

	void loadingscene(){
		SceneManager.LoadScene("loading");
	}

	public void goblack(){
		// Suit colour buttons store 0, 1 and 2, which refreshcolor uses directly as indexes into
		// colorselections and the texture arrays.
		PlayerPrefs.SetInt("color",0);
		refreshcolor();

		a.Play();
	}
	
	public void gored(){
		PlayerPrefs.SetInt("color",1);
		refreshcolor();
		a.Play();

	}
	
	public void gogreen(){
		PlayerPrefs.SetInt("color",2);
		refreshcolor();		
		a.Play();

	}

	public void armourcolor1(){
		PlayerPrefs.SetInt("armourcolor", 0);
		refresh_armour_color();
		a.Play();
	}
	
	public void armourcolor2(){
		PlayerPrefs.SetInt("armourcolor", 1);
		refresh_armour_color();		
		a.Play();
	}
	
	public void armourcolor3(){
		PlayerPrefs.SetInt("armourcolor", 2);
		refresh_armour_color();		
		a.Play();
	}
	
	void resetcolor(){
		for (int i =0;i<colorselections.Length;i++){
			colorselections[i].SetActive(false);
		}
	}

	void reset_armour_color(){
		for (int i =0;i<colorselections_armour.Length;i++){
			colorselections_armour[i].SetActive(false);
		}
	}

	void refresh_armour_color(){
		// Defaults to index 1 when unset, so armourColours and colorselections_armour need at
		// least three entries to cover the three buttons.
		color = PlayerPrefs.GetInt("armourcolor",1);
		
		reset_armour_color();
		
		colorselections_armour[color].SetActive(true);

		for (int i=0;i<armourMaterials.Length;i++){
			// Writes to shared material assets, so every renderer using these materials is
			// recoloured at once.
			armourMaterials[i].SetColor("_Color",armourColours[color]);
		}

	}

	public void buypunch(){
		pospunch = PlayerPrefs.GetInt("s1damage",0);
		// Four levels priced 500, 1000, 1500 and 2000; at level 4 the call does nothing at all.
		if(pospunch<4){
			cost = (pospunch+1)*100*costmultiplier;
			print("cost="+cost);
			// Compares against the cached xp rather than PlayerPrefs, so refreshxp must have
			// loaded the balance beforehand.
			if(cost<=xp){
				bill(cost);
				pospunch++;
				PlayerPrefs.SetInt("s1damage",pospunch);
				refreshdpunch();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buykick(){
		poskick = PlayerPrefs.GetInt("s2damage",0); 
		if(poskick<4){
			cost = (poskick+1)*100*costmultiplier;
			print("cost="+cost);
			if(cost<=xp){
				bill(cost);
				poskick++;
				PlayerPrefs.SetInt("s2damage",poskick);
				refreshdkick();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buyforehead(){
		posforehead = PlayerPrefs.GetInt("s3damage",0);
		if(posforehead<4){
			cost = (posforehead+1)*100*costmultiplier;
			print("cost="+cost);
			if(cost<=xp){
				bill(cost);
				posforehead++;
				PlayerPrefs.SetInt("s3damage",posforehead);
				refreshdforehead();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buysleepdart(){

		possleepdart = 0;

		// The stored value is the damage itself (20, 30 or 45) and is mapped back to level 0, 1 or
		// 2; any other value counts as level 0.
		if(PlayerPrefs.GetInt("s4damage",20)==20){possleepdart = 0;}
		else if(PlayerPrefs.GetInt("s4damage",20)==30){possleepdart = 1;}
		else if(PlayerPrefs.GetInt("s4damage",20)==45){possleepdart = 2;}

		print(""+possleepdart);

		if(possleepdart<2){
			// Two levels at multiplier 8, costing 800 and then 1600.
			cost = (possleepdart+1)*100*costmultiplierweapons;
			print("cost="+cost);
			if(cost<=xp){
				bill(cost);
				possleepdart++;

				print(""+possleepdart);

				// Level 1 stores 30 and level 2 stores 45, keeping the damage-valued scheme that
				// the refresh and updatedamages read back.
				if(possleepdart==1){
					PlayerPrefs.SetInt("s4damage",30);
				}else if (possleepdart==2){
					PlayerPrefs.SetInt("s4damage",45);
				}

				refreshdsleepdart();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buyshockwave(){

		posshockwave = 0;
		
		// Uses the same 20/30/45 damage-to-level mapping as the sleep dart.
		if(PlayerPrefs.GetInt("s5damage",20)==20){posshockwave = 0;}
		else if(PlayerPrefs.GetInt("s5damage",20)==30){posshockwave = 1;}
		else if(PlayerPrefs.GetInt("s5damage",20)==45){posshockwave = 2;}

		if(posshockwave<2){
			cost = (posshockwave+1)*100*costmultiplierweapons;
			print("cost="+cost);
			if(cost<=xp){
				bill(cost);
				posshockwave++;
				
				if(posshockwave==1){
					PlayerPrefs.SetInt("s5damage",30);
				}else if (posshockwave==2){
					PlayerPrefs.SetInt("s5damage",45);
				}
				
				refreshdshockwave();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buyforearm(){
		posforearm = PlayerPrefs.GetInt("forearm",0);
		if(posforearm<4){
			cost = (posforearm+1)*100*costmultiplierhealth;
			if(cost<=xp){
				bill(cost);
				posforearm++;
				// Each purchase adds level*5 life, so the four levels give 5+10+15+20 = 50 per
				// item and 150 across forearm, calf and armour, matching the /150 label.
				updatelife(posforearm*5);
				PlayerPrefs.SetInt("forearm",posforearm);
				refreshrforearm();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buycalf(){
		poscalf = PlayerPrefs.GetInt("calf",0);
		if(poscalf<4){
			cost = (poscalf+1)*100*costmultiplierhealth;
			print("cost="+cost);
			if(cost<=xp){
				bill(cost);
				poscalf++;
				updatelife(poscalf*5);
				PlayerPrefs.SetInt("calf",poscalf);
				refreshrcalf();
			}
			else{
				inapppurchase();
			}
		}
	}

	public void buyarmour(){
		posarmour = PlayerPrefs.GetInt("armour",0);
		if(posarmour<4){
			cost = (posarmour+1)*100*costmultiplierhealth;
			print("cost="+cost);
			if(cost<=xp){
				bill(cost);
				posarmour++;
				updatelife(posarmour*5);
				PlayerPrefs.SetInt("armour",posarmour);
				refreshrarmour();
			}
			else{
				inapppurchase();
			}
		}
	}



	public void buyunlimitedarrows(){
		refreshxp_var();
		// A flat price; refreshxp_var just above rereads coins, because in game mode nothing else
		// loads xp.
		cost = 40000;
		
		print("buying"+PlayerPrefs.GetInt("ubowandarrow",0));
		
		// One-time purchase flag, where 0 means not bought and 1 means owned.
		if(PlayerPrefs.GetInt("ubowandarrow",0)==0){
			if(cost<=xp){
				PlayerPrefs.SetInt("ubowandarrow",1);
				// In game the purchase also sets StatesCS.arrowloaded; in the shop it hides the
				// offer through refreshunlimited.
				if(ingame){bill_ingame(cost);StatesCS.arrowloaded=true;}
				if(!ingame){bill(cost);refreshunlimited();}
				SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("unlimitedarrows", "purchased"+PlayerPrefs.GetInt("coin_purchased",0), ""+PlayerPrefs.GetInt("coins",0));

			}
			else{
				inapppurchase();
			}
		}
		else{
			AndroidToast.ShowToastNotification("Already Purchased!");
		}
	}
	
	public void buyunlimitedzeus(){
		refreshxp_var();
		print("buying");
		
		cost = 40000;
		
		if(PlayerPrefs.GetInt("uzeuspower",0)==0){
			if(cost<=xp){
				PlayerPrefs.SetInt("uzeuspower",1);
				// Mirrors the arrow purchase, but sets StatesCS.zeuspowercharged in game.
				if(ingame){bill_ingame(cost);StatesCS.zeuspowercharged=true;}
				if(!ingame){bill(cost); refreshunlimited();}
				SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("uzeuspower", "purchased"+PlayerPrefs.GetInt("coin_purchased",0), ""+PlayerPrefs.GetInt("coins",0));
			}
			else{
				inapppurchase();
			}
		}
		else{
			AndroidToast.ShowToastNotification("Already Purchased!");
		}
	}


	void bill(int n){
		// Callers compare the price with xp before calling, so the balance never goes below zero
		// here.
		xp=xp-n;
		PlayerPrefs.SetInt("coins",xp);
		refreshxp();
		a.Play();
	}

	void bill_ingame(int n){
		// Makes the same deduction as bill, but only reloads the cached value and leaves xptext
		// and the sound alone.
		xp=xp-n;
		PlayerPrefs.SetInt("coins",xp);
		refreshxp_var();
	}

	void inapppurchase(){
		inapp.buycoins();
	}
	
	/// <summary>
	/// Reloads every shop display from PlayerPrefs; updatedamages also runs inside each attack
	/// refresh, so totals stay current after single purchases.
	/// </summary>
	void refresh(){
		refreshxp();
		refreshdpunch();
		refreshdkick();
		refreshdforehead();

		refreshdsleepdart();
		refreshdshockwave();

		refreshrforearm();
		refreshrcalf();
		refreshrarmour();

		refreshcolor();
		refresh_armour_color();
		refreshbelt();

		updatelifeadded();
		updatedamages();
		refreshunlimited();

	}

	void refreshxp_var(){
		xp = PlayerPrefs.GetInt("coins",0);
	}

	void refreshxp(){
		{
			xp = PlayerPrefs.GetInt("coins",0);
			xptext.text = xp+"";
		}



	}

	void refreshdpunch(){

		pospunch = PlayerPrefs.GetInt("s1damage",0);
		// Only switches markers on, since levels only grow in this class; i<4 keeps indexes in
		// range if a stored level exceeds 4.
		for (int i =0; i<pospunch && i <4;i++){
			scalespunch[i].SetActive(true);
		}
		if(pospunch<4){
			costpunch.text = ((pospunch+1)*100*costmultiplier)+"";
		}else{
			costpunch.text = "FULL";
		}
		updatedamages();
	}

	void refreshdkick(){
		poskick = PlayerPrefs.GetInt("s2damage",0);
		for (int i =0; i<poskick && i <4;i++){
			scaleskick[i].SetActive(true);
		}
		if(poskick<4){
			costkick.text = ((poskick+1)*100*costmultiplier)+"";
		}else{
			costkick.text = "FULL";
		}
		updatedamages();
	}

	void refreshdforehead(){
		posforehead = PlayerPrefs.GetInt("s3damage",0);
		for (int i =0; i<posforehead && i <4;i++){
			scalesforehead[i].SetActive(true);
		}
		if(posforehead<4){
			costforehead.text = ((posforehead+1)*100*costmultiplier)+"";
		}else{
			costforehead.text = "FULL";
		}
		updatedamages();
	}

	void refreshdsleepdart(){
				
		possleepdart = 0;
		
		if(PlayerPrefs.GetInt("s4damage",20)==20){possleepdart = 0;}
		else if(PlayerPrefs.GetInt("s4damage",20)==30){possleepdart = 1;}
		else if(PlayerPrefs.GetInt("s4damage",20)==45){possleepdart = 2;}
		
		// The weapon upgrades have two levels, so the markers are capped at index 1.
		for (int i =0; i<possleepdart && i <2;i++){
			scalessleepdart[i].SetActive(true);
		}
		if(possleepdart<2){
			costsleepdart.text = ((possleepdart+1)*100*costmultiplierweapons)+"";
		}else{
			costsleepdart.text = "FULL";
		}
		updatedamages();
	}
	
	void refreshdshockwave(){

		posshockwave = 0;
		
		if(PlayerPrefs.GetInt("s5damage",20)==20){posshockwave = 0;}
		else if(PlayerPrefs.GetInt("s5damage",20)==30){posshockwave = 1;}
		else if(PlayerPrefs.GetInt("s5damage",20)==45){posshockwave = 2;}
		
		for (int i =0; i<posshockwave && i <2;i++){
			scalesshockwave[i].SetActive(true);
		}
		if(posshockwave<2){
			costshockwave.text = ((posshockwave+1)*100*costmultiplierweapons)+"";
		}else{
			costshockwave.text = "FULL";
		}
		updatedamages();
	}

	void refreshrforearm(){
		posforearm = PlayerPrefs.GetInt("forearm",0);
		for (int i =0; i<posforearm && i <4;i++){
			scalesforearm[i].SetActive(true);
		}
		if(posforearm<4){
			costforearm.text = ((posforearm+1)*100*costmultiplierhealth)+"";
		}else{
			costforearm.text = "FULL";
		}
	}

	void refreshrcalf(){
		poscalf = PlayerPrefs.GetInt("calf",0);
		
		for (int i =0; i<poscalf && i <4;i++){
			scalescalf[i].SetActive(true);
		}
		if(poscalf<4){
			costcalf.text = ((poscalf+1)*100*costmultiplierhealth)+"";
		}else{
			costcalf.text = "FULL";
		}
	}

	void refreshrarmour(){
		posarmour = PlayerPrefs.GetInt("armour",0);
		
		for (int i =0; i<posarmour && i <4;i++){
			scalesarmour[i].SetActive(true);
		}
		if(posarmour<4){
			costarmour.text = ((posarmour+1)*100*costmultiplierhealth)+"";
		}else{
			costarmour.text = "FULL";
		}
	}

	void refreshcolor(){
		color = PlayerPrefs.GetInt("color",1);
		
		resetcolor();
		
		colorselections[color].SetActive(true);

		// More than 3 completed switches to tat_textures while keeping the same colour index.
		if(PlayerPrefs.GetInt("completed",0)>3){
			suit.mainTexture = tat_textures[color];
			print("tat suit");
		}else{
			suit.mainTexture = n_textures[color];
			print("n suit");
		}


	}



	void refreshunlimited(){
		// Hides each unlimited item's offer once its flag is 1.
		if(PlayerPrefs.GetInt("ubowandarrow",0)==1){uarrows.SetActive(false);}
		if(PlayerPrefs.GetInt("uzeuspower",0)==1){uzeus.SetActive(false);}
	}


	void updatelife(int n){
		print ("adding "+n);
		// Life starts from 100 when unset and accumulates across every health purchase.
		PlayerPrefs.SetInt("life",PlayerPrefs.GetInt("life",100)+n);
		updatelifeadded();
	}

	void updatelifeadded(){
		// Shows only the bonus above 100; for example, a stored 130 displays 30/150.
		lifeadded.text = PlayerPrefs.GetInt("life",100)-100+"/150";
	}

	void refreshbelt(){
		belt = PlayerPrefs.GetInt("belt",1);
	}
	public void togglebelt(){
		a.Play();
		belt = PlayerPrefs.GetInt("belt",1);
		
		// Flips between 1 and 0, and an unset value counts as 1, so the first toggle stores 0.
		if(belt==1){
			PlayerPrefs.SetInt("belt",0);
		}else{
			PlayerPrefs.SetInt("belt",1);
		}
		
		refreshbelt();
	}

	void updatedamages(){
		print ("updatedamages");
		fistdamage = PlayerPrefs.GetInt("s1damage",0);
		kickdamage = PlayerPrefs.GetInt("s2damage",0);
		foreheaddamage = PlayerPrefs.GetInt("s3damage",0);
		
		dartdamage = PlayerPrefs.GetInt("s4damage",20);
		wavedamage = PlayerPrefs.GetInt("s5damage",20);
		
		// Converts the stored 20/30/45 into bonuses of 0/10/25, so the two weapons together top
		// out at 50.
		if(dartdamage<21){dartdamage = 0;}else{dartdamage = dartdamage - 20;}
		if(wavedamage<21){wavedamage = 0;}else{wavedamage = wavedamage - 20;}

		//update bar

		damage = fistdamage + kickdamage + foreheaddamage;
		// Three attacks at up to four levels each give the maximum of 12.
		damagetext.text = damage.ToString()+"/"+12;

		//second bar
		damage_special = dartdamage + wavedamage;
		damage_special_text.text = damage_special+"/"+50;

	}

}

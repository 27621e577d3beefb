/*
 * Tracks a villain's life and reacts to hero weapons entering its trigger collider. Start finds
 * the life bar UI under barSet and reads damage values from PlayerPrefs. OnTriggerEnter picks a
 * damage amount from the colliding object's name. It then either runs a position check with blood,
 * sound and charge counters, or takes life away directly. Every life change refreshes the bar and
 * text, then checks the mid-point and end thresholds; reaching the end threshold activates target
 * and deactivates this object. The weak and shield state and the charge counters live in the
 * shared StatesCS statics.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class villainCommon : MonoBehaviour {
	public bool initially_weak=true;//for boss fight
	public bool normally_shielded;
	public AudioClip[] sshielded;
	public GameObject spark;
	private GameObject tempgo;
	public GameObject barSet;
	public GameObject bloodPrefab;
	public Animation childanim;
	public Animation myAnim;
	public int startlife;
	public bool show_mid_point;
	public int mid_life_percent;
	public float mid_life;
	public int end_life_percent;
	private float end_life;
	public float villain_width=1;
	public bool has_mid_cutscene;
	public GameObject mid_target;
	public AudioClip[] sflesh;
	private int[] sdamage;
	public GameObject hitbutton;
	public GameObject arrowbutton;
	public Image hitbar;
	public Image arrowhitbar;
	public GameObject target;
	public float hit_anim_speed=1f;
	public float weak_anim_speed=1f;
	public GameObject zeusicon;
	public GameObject arrowicon;
	private RectTransform rect;
	private Image lifebar;
	private Image lifebar_limit;
	private int damage;

	private int ndamage;
	private Vector3 bloodpos;
	private Vector3 bloodpos_local;
	private bool dead;
	private AudioSource a;
	private float fraction;
	private float angle;
	private int life;
	private Animation gonelifeanim;
	private Text gonelife;
	private Text remaininglife;

	// Use this for initialization
	void Start () {
		// OnTriggerEnter reads this shared flag to choose between taking damage and deflecting,
		// and it starts from this villain's setting.
		StatesCS.boss_weak = initially_weak;
		rect=barSet.GetComponent<RectTransform>();
		// Fixed child index paths into the barSet hierarchy, so reordering those children changes
		// what these lookups find.
		lifebar = barSet.transform.GetChild (0).GetChild (0).GetChild (0).GetChild (1).GetComponent<Image> ();
		lifebar_limit = barSet.transform.GetChild (0).GetChild (0).GetChild (0).GetChild (2).GetComponent<Image> ();

		gonelife = barSet.transform.GetChild (0).GetChild (0).GetChild (2).GetChild (0).GetComponent<Text> ();
		gonelifeanim = barSet.transform.GetChild (0).GetChild (0).GetChild (2).GetComponent<Animation> ();
		remaininglife=barSet.transform.GetChild (0).GetChild (0).GetChild (1).GetComponent<Text> ();
		a = gameObject.GetComponent<AudioSource> ();
		setBars ();
		// Six slots, filled by getsuperdamages: 0-2 are indexed by StatesCS.superattack - 1, 3 is
		// the arrow, 4 is zeus power and 5 is dragon fire.
		sdamage = new int[6];
		getsuperdamages ();
		getnormaldamage ();
		fraction = 0;
		life = startlife;
		remaininglife.text = "" + startlife;

		if (show_mid_point) {
			// The float cast comes before the multiply, e.g. 50 percent of 1000 gives mid_life 500
			// and a marker fill of 0.5.
			mid_life = (float)mid_life_percent * startlife / 100;
			lifebar_limit.fillAmount = mid_life_percent / 100f;
		}
		// Life at or below this ends the fight: with end_life_percent 0 that is life 0, and with
		// 10 percent of 1000 it is 100.
		end_life = (float)end_life_percent * startlife / 100;

		// The icon is looked up only when the power is unlocked; any exception is ignored, leaving
		// the icon assigned in the inspector.
		try{
			if (StatesCS.zeuspower) {
				zeusicon = hitbutton.transform.Find ("icon").gameObject;

			}
		}catch{}
		try{
		if(StatesCS.bowandarrow){

				arrowicon = arrowbutton.transform.Find ("icon").gameObject;
			}

		}catch{}
	}

	void OnTriggerEnter(Collider c)
	{
		// Damage is taken only while alive, weak and not in a super attack; a villain that is not
		// weak and not normally_shielded ignores every collider.
		if (!dead && StatesCS.boss_weak && !StatesCS.boss_sup_attacking) {

			if (c.name == "sword") {
				// The damage field is stored because updatelifebar shows it as the "-N" popup.
				damage = ndamage;
				bloody_single (c, damage);
			} else if (c.name == "supersword") {
				// superattack 1 reads sdamage[0], 2 reads sdamage[1] and 3 reads sdamage[2].
				damage = sdamage [StatesCS.superattack - 1];
				bloody (c, damage);

			} else if (c.name == "herodead") {
				print ("hero dead");
				idle ();
			} else if (c.name == "arrow") {
				// Integer Random.Range excludes its upper bound, so one of the first three clips
				// plays, in addition to the clip unifiedhit plays if the hit lands.
				a.PlayOneShot (sflesh [Random.Range (0, 3)]);
				damage = sdamage [3];
				bloody (c, damage);
				print ("arrow damage=" + damage);
				// Disabling the collider and destroying the arrow's parent keeps the same arrow
				// from scoring again.
				c.enabled = false;
				Destroy (c.transform.parent.gameObject);
			} else if (c.name == "fire") {
				print ("dragon fire");
				damage = sdamage [5];
				// Distant hits skip the position check, blood, charge counters and hit animation,
				// and take life directly.
				drainlifedistant (damage);
			} else if (c.name == "heroincutblade") {
				print ("heroin cut blade");
				damage = 500;
				drainlifedistant (damage);
			} else if (c.name == "zeuspower") {
				damage=sdamage[4];
				drainlifedistant (damage);

			}

		} else if (normally_shielded && !StatesCS.boss_weak) {
			if (c.name == "sword") {
				
				shielded ();
			} else if (c.name == "supersword") {

				shielded ();

			} 
			else if (c.name == "arrow") {
				
				shielded ();
			} else if (c.name == "fire") {
				
				shielded ();
			} else if (c.name == "heroincutblade") {
				print ("heroin cut blade");

				shielded ();
			} else if (c.name == "zeuspower") {
				
				shielded ();

			}

		} 
	}
	void shielded(){
		print ("shielded");
		// The spark spawns one unit above the villain's pivot; sshielded must hold at least one
		// clip.
		tempgo=Instantiate(spark,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),Quaternion.identity);
		tempgo.gameObject.SetActive (true);
		a.PlayOneShot (sshielded[Random.Range(0,sshielded.Length)]);

	}

	void setBars()
	{
		
		// Pins the bar set to the top centre of its parent.
		rect.anchorMin=new Vector2(0.5f,1.0f);
		rect.anchorMax=new Vector2(0.5f,1.0f);
		rect.anchoredPosition=new Vector2(0,0);

	}

	void getsuperdamages()
	{
		// Slots 0-2 add 1 to the stored value, so an unset key gives 1 damage; slots 3-5 use
		// stored values directly, with defaults of 20, 20 and 200.
		sdamage [0] = PlayerPrefs.GetInt ("s1damage", 0) + 1;
		sdamage [1] = PlayerPrefs.GetInt ("s2damage", 0) + 1;
		sdamage [2] = PlayerPrefs.GetInt ("s3damage", 0) + 1;
		sdamage [3] = PlayerPrefs.GetInt ("s4damage", 20);
		sdamage [4] = PlayerPrefs.GetInt ("s5damage", 20);
		sdamage [5] = PlayerPrefs.GetInt ("dragonfiredamage", 200);
	}

	void getnormaldamage()
	{
		ndamage = PlayerPrefs.GetInt ("ndamage", 1);
	}

	void bloody(Collider c,int d)
	{
		// Takes the point on the weapon's bounds closest to the villain's pivot and converts it to
		// villain-local space, so the box test follows the villain's rotation.
		bloodpos=c.ClosestPointOnBounds(transform.position);
		bloodpos_local=transform.InverseTransformPoint(bloodpos);
		// Only hits within villain_width of the pivot on local x and z count; anything outside
		// deals no damage and spawns nothing.
		if (Mathf.Abs(bloodpos_local.x) <=villain_width &&Mathf.Abs(bloodpos_local.z)<=villain_width) {
			if (bloodpos_local.x < 0) {
				// Left-side blood tilts -90 to -11 degrees about z and right-side blood 10 to 89,
				// since the integer range excludes its upper end.
				angle = Random.Range (-90, -10);
			} else {
				angle = Random.Range (10, 90);
			}
			unifiedhit (d);
			Instantiate (bloodPrefab, bloodpos, Quaternion.Euler (0, 0, angle));

		}

	}
	void unifiedhit(int damage)
	{
		// Charge counters advance before life drops, so a killing hit still counts toward the
		// charges.
		hit ();
		a.PlayOneShot (sflesh[Random.Range(0,sflesh.Length)]);
		drainlife (damage);
		print ("drainlife");

	}

	void hit()
	{
		// Each hit adds one to the zeus charge until it reaches zeuspower_hits_needed. With 10
		// needed, the tenth hit fills the bar, and the next hit shows the button and sets
		// zeuspowercharged.
		if (StatesCS.hitcount < StatesCS.zeuspower_hits_needed && StatesCS.zeuspower) {
			StatesCS.hitcount++;
			hitbar.fillAmount = StatesCS.hitcount / (float)StatesCS.zeuspower_hits_needed;
		} else if (StatesCS.hitcount >= StatesCS.zeuspower_hits_needed && StatesCS.zeuspower) {
			sethitbutton ();
			StatesCS.zeuspowercharged = true;
			if (zeusicon != null)
				zeusicon.SetActive (true);
		}

		// The arrow charge works the same way, with a fixed 10 hits.
		if (StatesCS.arrowhitcount < 10 && StatesCS.bowandarrow) {
			StatesCS.arrowhitcount++;
			arrowhitbar.fillAmount = (float)StatesCS.arrowhitcount / 10;

		} else if (StatesCS.arrowhitcount >= 10 && StatesCS.bowandarrow) {
			StatesCS.arrowcharged = true;
			arrowicon.SetActive (true);
			setarrowbutton ();
		}

	}

	void idle()
	{
		childanim.Stop();
		childanim.Play("idle");
	}
	void drainlife(int damage)
	{
		// Life can go negative here; it is clamped to 0 below, before the bar updates.
		life=life-damage;

		// The hit clip plays now, and a queued crossfade then returns to idle, or to the weak clip
		// while the boss is weak.
		childanim["hit"].speed = hit_anim_speed;
		childanim.Play("hit");
		print ("hit bossweak=" + StatesCS.boss_weak);
		if (!StatesCS.boss_weak) {
			childanim.CrossFadeQueued ("idle");
			print ("idle");
		} else {
			// Any exception from the weak clips is ignored, so the life and bar updates below
			// still run.
			try{
				childanim["weak"].speed = weak_anim_speed;

				childanim.CrossFadeQueued("weak");
			if (myAnim != null) {
				myAnim.Play ("weak");
			}
				print ("weak anim");
			}catch{
			}
		}

		// die only sets dead, which closes the damage branch in OnTriggerEnter; the object stays
		// active until checkstatus reaches the end threshold.
		if (life <= 0) {
				die ();
				life = 0;
				updatelifebar ();
		} else
			updatelifebar ();
		
	

	}

	void die()
	{
		dead = true;
	}

	void drainlifedistant(int damage)
	{

		// Same life and bar handling as drainlife, but without animations.
		life=life-damage;
		if (life <= 0) {
			die ();
			life = 0;
			updatelifebar ();
		} else
			updatelifebar ();

	}

	void updatelifebar()
	{
		// The float cast avoids integer division, e.g. life 250 of 1000 gives a fill of 0.25.
		fraction = (float)life / startlife;
		lifebar.fillAmount = fraction;
		gonelife.text = "-" + damage;
		// Calling Stop before Play restarts the popup animation on every hit.
		gonelifeanim.Stop ();
		gonelifeanim.Play ("goneherolife");
		remaininglife.text = "" + life;
		print ("updatebar");
		checkstatus ();

	}

	void checkstatus()
	{
		print ("checkstatus");
		if (show_mid_point) {
			check_mid_status ();
		}
		// This runs after the mid check, so a single hit that passes both thresholds triggers
		// both.
		if (life <= end_life) {
			print ("villaindead");

			villaindead ();
		}


	}

	void check_mid_status()
	{
		// Strict less-than, so life exactly at mid_life does not trigger; once life is below it,
		// every later hit calls mid_point again.
		if (life < mid_life) {
			mid_point ();

		}
	}

	void mid_point()
	{
		// When has_mid_cutscene is set, nothing happens here at the mid point.
		if (!has_mid_cutscene) {
			mid ();
		}
	}

	void villaindead()

	{
		completed ();
	}



	void mid()
	{
		if (mid_target != null)
			mid_target.SetActive (true);
	}

	void sethitbutton()
	{
		hitbutton.SetActive (true);
	}
	void setarrowbutton()
	{
		arrowbutton.SetActive (true);
	}

	void completed()
	{
		// Activates target and deactivates this villain, which ends further trigger handling.
		target.SetActive (true);
		gameObject.SetActive (false);
	}
	void bloody_single(Collider c,int d)
	{
		print ("bloodt single");
		bloodpos=c.ClosestPointOnBounds(transform.position);
		bloodpos_local=transform.InverseTransformPoint(bloodpos);
		print (bloodpos+" to "+bloodpos_local);
		// Same as bloody, but with a fixed half-width of 1.5 instead of villain_width.
		if (Mathf.Abs(bloodpos_local.x) <=1.5f &&Mathf.Abs(bloodpos_local.z)<=1.5f) {
			if (bloodpos_local.x < 0) {
				angle = Random.Range (-90, -10);
			} else {
				angle = Random.Range (10, 90);
			}
			unifiedhit_single (d);
			Instantiate (bloodPrefab, bloodpos, Quaternion.Euler (0, 0, angle));

		}

	}

	void unifiedhit_single(int damage)
	{
		print ("unifiedhit_single");
		hit_single ();
		a.PlayOneShot (sflesh[Random.Range(0,sflesh.Length)]);
		drainlife (damage);
	}

	void hit_single()
	{
		print ("hit_single");
		// Sword hits add two to each charge counter, so with 5 needed a count of 4 becomes 6; the
		// >= test on a later hit still shows the button.
		if (StatesCS.hitcount <StatesCS.zeuspower_hits_needed && StatesCS.zeuspower) {
			StatesCS.hitcount++;
			StatesCS.hitcount++;
			hitbar.fillAmount = StatesCS.hitcount / (float)StatesCS.zeuspower_hits_needed;
		} else if (StatesCS.hitcount >= StatesCS.zeuspower_hits_needed && StatesCS.zeuspower) {
			sethitbutton ();
			StatesCS.zeuspowercharged = true;
			if (zeusicon != null)
				zeusicon.SetActive (true);
		}

		if (StatesCS.arrowhitcount < 10 && StatesCS.bowandarrow) {
			StatesCS.arrowhitcount++;
			StatesCS.arrowhitcount++;
			arrowhitbar.fillAmount = (float)StatesCS.arrowhitcount / 10;

		} else if (StatesCS.arrowhitcount >= 10 && StatesCS.bowandarrow) {
			StatesCS.arrowcharged = true;
			arrowicon.SetActive (true);
			setarrowbutton ();
		}

	}

}

/*
 * Runs one enemy: it wakes when the player enters its trigger, chases or attacks, takes damage
 * from several weapon colliders, and dies. OnTriggerEnter routes each collider by name: player
 * contact goes to startmovement or touching, melee goes through bloody or bloody_single, and
 * ranged hits go to drainlifedistant. The flags moving, active, dead and supattacking are shared
 * state that decide which hits count and which clip plays next. Start must run before any trigger,
 * because it looks up the bars and child objects and fills the damage table. Melee hits also
 * advance StatesCS counters that charge the player's special buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class villain : MonoBehaviour
{
	public GameObject player;
	/// <summary>
	/// Current health, set from startlife in Start and clamped to 0 on death; updatelifebar divides
	/// by startlife, so startlife must be nonzero.
	/// </summary>
	int life;
	public int startlife;

	public bool sup;
	public float supgap;
	public bool arrowdeflector;
	public bool goon;
	public bool roadblock;
	public AudioClip sshield;

	public GameObject	spark;
	
	/// <summary>
	/// Set by supattack and cleared by continueattackaftersup; while it is set, Update stops
	/// charging and sword hits are ignored.
	/// </summary>
	bool supattacking;
	float fraction;
	public GameObject	sup_power;
	public GameObject	bloodPrefab;
	public GameObject	spirit;
	public GameObject	myprefab;
	public Collider		villaingoon;
	
	GameObject		go;
	GameObject		child;
	Animation		childanim;
	Animation		chanim;
	bool			moving;
	bool			active;
	bool			dead;
	/// <summary>
	/// Six damage values filled by getsuperdamages: slots 0 to 2 by super attack level, 3 for
	/// arrows, 4 for zeus power and 5 for dragon fire.
	/// </summary>
	int[]			sdamage;
	int				ndamage;
	int 			damage;
	Transform		lifebarouter;
	Transform		lifebar;
	TextMesh		gonelife;
	Animation		gonelifeanim;
	SphereCollider	vision;
	bool 			visionstate;
	bool			swordin;
	bool			herodead;
	public AudioClip[] 	sflesh;
	AudioSource		a;
	float				suptime;
	float				supfraction;
	Transform		supbarouter;
	Transform		supbar;
	public float goon_start_delay = 1.5f;
	public float sup_duration = 2;
	public float hit_duration = .7f;
	public float attack_speed = 1;
	
	public Text hitcount;
	public Animation hitanim;
	public GameObject hitbutton;
	public GameObject arrowbutton;
	public Image hitbar;
	public Image arrowhitbar;
	/// <summary>
	/// Count of arrow entries: OnTriggerEnter adds one, OnTriggerExit removes one, and arrowinreset
	/// clears it 1.5 s after the first entry.
	/// </summary>
	int arrowin = 0;
	int zeusin = 0;
	public GameObject zeusicon;
	public GameObject arrowicon;
	float speed;
	public int attacktypescount;				//MUST 1 <= n
	public int die_types;
	
	bool on = false;
	Collider block;
	SphereCollider sc;
	CapsuleCollider cc;
	Vector3 bloodpos;
	Vector3 bloodpos_local;
	int angle;
	int dieindex;
	
	
	//|||||||||SUPER|||||||
	
	public bool supstuffs=false;
	public GameObject [] sup_parts; //1 idle 2 sup 
	//|||||||||||||||||||||
	
	int rand;
	Transform temptransform;
	GameObject tempgo;
	
	 void Update ()
	{
		// The super bar fills only while the enemy is engaged in place and not already in a super.
		// For example, supgap 4 and 1 s elapsed scales the bar to 0.25. If the hero is dead when
		// suptime reaches supgap, no attack fires and suptime keeps growing.
		if(sup&&active&&!moving&&!supattacking)
		{
			suptime+=Time.deltaTime;
			if(suptime<supgap){
			supfraction=suptime/supgap;
			supbar.localScale = new Vector3 (1, supfraction, 1);}
			else{
				if(!herodead)
				{
				supattack ();
				suptime=0;
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns sup_power, plays "sup" and then queues "supattack", and schedules
	/// continueattackaftersup to end the super after sup_duration.
	/// </summary>
	void supattack()
	{
		Instantiate(sup_power,transform.position,Quaternion.identity);
		supattacking=true;
		print("supattack");
		childanim["attack0"].speed=attack_speed;
		childanim.Play("sup");
		
		//orc
		if(child.name=="orc")
		{
			childanim["supattack"].speed=0.5f;
		}		
		if(child.name=="A03")
		{
			childanim["supattack"].speed=0.8f;
		}		
		if(child.name=="A02")
		{
			childanim["supattack"].speed=0.5f;
		}
		
		childanim.PlayQueued("supattack");
		StartCoroutine(continueattackaftersup(sup_duration));
	}
	
	/// <summary>
	/// Once the hit clip ends, resumes a random looping attack if the enemy is still engaged in
	/// place, or runs if it is chasing. When dead or mid-super it changes nothing.
	/// </summary>
	IEnumerator continueattackafterhit(float delay) 
	{		
		print ("continueattackafterhit");
		childanim["attack0"].speed=attack_speed;
		yield return new WaitForSeconds(delay);
		
			
			// A later hit that restarted "hit" makes this call skip; that hit has its own pending
			// coroutine.
			if(!childanim.IsPlaying("hit")&& !moving&& !dead&&!supattacking  )
			{
				// The int overload of Random.Range excludes the maximum, so attacktypescount 3
				// picks attack0 to attack2.
				rand=Random.Range(0,attacktypescount);
				childanim["attack"+rand].wrapMode=WrapMode.Loop;
				childanim["attack"+rand].speed=attack_speed;
				childanim.Play("attack"+rand);
				print ("changed toattack"+rand);		
			}
			else if(moving&&!dead)
			{
				childanim.Play("run");		
			}
		
		
	}
	
	/// <summary>
	/// Delays enabling "go" so a goon's reversed rise clip can play before it starts to move.
	/// </summary>
	IEnumerator start_goon_in(float delay){
	yield return new WaitForSeconds(delay);
	go.SetActive (true);
	}
	
	/// <summary>
	/// Clears supattacking before choosing a clip, so Update resumes charging from zero.
	/// </summary>
	IEnumerator continueattackaftersup(float delay) 
	{
		print ("continueattackaftersup");
		childanim["attack0"].speed=attack_speed;
		yield return new WaitForSeconds(delay);
		
			
			supattacking=false;
			if(!childanim.IsPlaying("hit")&& !moving&& !dead  )
			{
				rand=Random.Range(0,attacktypescount);
				childanim["attack"+rand].wrapMode=WrapMode.Loop;
				childanim["attack"+rand].speed=attack_speed;
				childanim.Play("attack"+rand);
				print ("changed toattack"+rand);		
			}
			else if(moving&&!dead)
			{
				childanim.Play("run");		
			}
		
		
	}
	
	void Start ()
	{
		cc=gameObject.GetComponent<CapsuleCollider>();
		sc=gameObject.GetComponent<SphereCollider>();
		
		if(supstuffs)choose_sup_part();
		
		arrowin = 0;
		zeusin = 0;
		visionstate = true;
		// The lookups assume a fixed hierarchy: the model at child 0 of child 0, and "Life" and
		// "Sup" bars that each hold a "Life" object to scale.
		go = transform.Find ("go").gameObject;
		child = transform.GetChild (0).GetChild (0).gameObject;
		chanim = transform.GetChild (0).gameObject.GetComponent<Animation> ();
		lifebarouter = transform.Find ("Life");
		lifebar = transform.Find ("Life").Find ("Life");
		supbarouter = transform.Find ("Sup");
		supbar = transform.Find ("Sup").Find ("Life");
		gonelife = transform.Find ("Life").Find ("GoneLife").Find ("life").GetComponent<TextMesh> ();
		gonelifeanim = transform.Find ("Life").Find ("GoneLife").GetComponent<Animation> ();
		vision = gameObject.GetComponent<SphereCollider> ();
		moving = false;
		active = false;
		fraction = 1;
		suptime=0;
		supfraction=0;
		life = startlife;
		childanim = child.GetComponent<Animation> ();
		// Must be allocated before getsuperdamages, which writes all six slots.
		sdamage = new int[6]; 
		getsuperdamages();		
		getnormaldamage();
		a = gameObject.GetComponent<AudioSource> ();
		if(StatesCS.zeuspower)
		{
			zeusicon = hitbutton.transform.Find("icon").gameObject;
		}
		
		// GetChild(4) throws when there are fewer than five children; the catch leaves block null,
		// so killob skips it.
		try
		{
		if (roadblock) 
		{
			block = transform.GetChild(4).GetComponent<BoxCollider>();
		}
		}
		catch
		{
			block = null;
		}
		
		if(StatesCS.bowandarrow)
			{
				arrowicon = arrowbutton.transform.Find("icon").gameObject;
				print("arrow icon set");
			}		
		
		// After unparenting, the block no longer moves with this object and is not destroyed with
		// it by destroyin.
		if (block != null && roadblock) 
		{
			roadblock = true;
			block.transform.parent=null;
		}
		
		
	}
	
	/// <summary>
	/// A Player entry while the enemy is idle starts the chase; a further Player entry while it is
	/// moving stops it and attacks.
	/// </summary>
	void OnTriggerEnter (Collider c)
	{
		if (c.name == "Player"&&!dead) 
		{
			if (!moving) 
			{
				startmovement();
			}
			else if(!herodead)
			{
				touching ();
			}
		}		
		else if (c.name == "sword"&&!dead&&!moving&&active&&!supattacking) 
		{
			damage = ndamage;
			swordin = true;
			
			bloody_single(c,damage);
			
		 }
		
		else if (c.name == "supersword"&&!dead&&!moving&&active&&!supattacking) 
		 {
			 // StatesCS.superattack is 1-based, so level 3 reads sdamage[2].
			 damage = sdamage [StatesCS.superattack - 1];
			
			 bloody (c,damage);
		 }
		
		
		else if (c.name == "herodead") 
		{
			herodead = true;
			print("hero dead");
			idle();
		}
		
		
		else if (c.name == "arrow"&&!dead) 
		{
			// An arrow lands only on the third entry before arrowinreset clears the count; exits
			// lower the count.
			arrowin++;
			if(arrowin==1)
			{
				StartCoroutine(arrowinreset());
			}
			
			if (arrowin == 3) 
			{
				
				print("active="+active+" arrowdeflector="+arrowdeflector);

				// A deflector that is not yet engaged swings once, faces the player, turns the
				// arrow's parent back and shows a spark.
				if(arrowdeflector && !active)
				{
					rand=Random.Range(0,attacktypescount);					
					
				
					childanim["attack"+rand].wrapMode=WrapMode.Once;					
					childanim.Play("attack"+rand);
					transform.LookAt(player.transform);
					childanim.PlayQueued("idle");
					temptransform=c.transform.parent;
					rand=Random.Range(-90,0);
					
					// Turns the arrow back the way it came, 90 to 180 degrees about y.
					temptransform.rotation=Quaternion.Euler(temptransform.rotation.eulerAngles.x,temptransform.rotation.eulerAngles.y+rand-180,temptransform.rotation.eulerAngles.z);				
					
					
					tempgo=Instantiate(spark,new Vector3(transform.position.x,transform.position.y+1,transform.position.z),Quaternion.identity);
					tempgo.gameObject.SetActive(true);				
					
					
					if(sshield!=null)a.PlayOneShot(sshield);
					
					
				}
				else
				{
					// Otherwise the arrow deals sdamage[3] and its parent object is destroyed.
					a.PlayOneShot(sflesh[Random.Range(0,3)]);
				damage = sdamage [3];
				drainlifedistant (damage);
				Destroy (c.transform.parent.gameObject);
				}
				
				
				
				// The count resets after either branch, so the next landed arrow needs three more
				// entries.
				arrowin = 0;
			}
		}
		
		else if (c.name == "fire"&&!dead) 
		{
			print ("dragon fire");
			damage = sdamage [5]; 
			drainlifedistant (damage);
		}
		
		else if (c.name == "heroincutblade" && !dead) 
		{
			print ("heroin cut blade");
			// Fixed damage, not read from prefs.
			damage = 500; 
			drainlifedistant (damage);
		}
		
		
		else if (c.name == "zeuspower"&&!dead) 
		{
			zeusin++;
			print (zeusin+"");
			// Damage applies on every third net entry; for example, counts 3 and 6 hit.
			if (zeusin % 3 == 0) 
			{
				print (zeusin+"inside");
				damage = sdamage [4]; 
				drainlifedistant (damage);
			}
		}
	}
	
	/// <summary>
	/// Melee path: charges the player meters, plays a random flesh sound and drains life.
	/// </summary>
	void unifiedhit(int damage)
	{
		hit();
		a.PlayOneShot(sflesh[Random.Range(0,sflesh.Length)]);
		drainlife(damage);
	}
	
	void unifiedhit_single(int damage)
	{
		hit_single();
		a.PlayOneShot(sflesh[Random.Range(0,sflesh.Length)]);
		drainlife(damage);
	}
	
	/// <summary>
	/// Each super hit adds one to the shared hit counter and fills hitbar in proportion; for
	/// example, 3 of 10 needed gives 0.3. With zeuspower, reaching the threshold shows the hit
	/// button and marks the power charged.
	/// </summary>
	void hit()
	{
		hitanim.Stop();
		hitanim.Play("gonehit");
		if(StatesCS.hitcount<StatesCS.zeuspower_hits_needed && StatesCS.zeuspower)
		{
			StatesCS.hitcount++;
			hitbar.fillAmount=(float)StatesCS.hitcount/StatesCS.zeuspower_hits_needed;
			
			hitcount.text="+"+StatesCS.hitcount;
		}
		else if(StatesCS.hitcount>=StatesCS.zeuspower_hits_needed && StatesCS.zeuspower)
		{
			
			sethitbutton();
			StatesCS.zeuspowercharged=true;
			if(zeusicon!=null)zeusicon.SetActive(true);
		}
		
		else if(!StatesCS.zeuspower)
		{
			// Without zeus power, the hit after the threshold resets the counter to 0, so the bar
			// cycles.
			if(StatesCS.hitcount<StatesCS.zeuspower_hits_needed )
			{
				StatesCS.hitcount++;
				hitbar.fillAmount=(float)StatesCS.hitcount/StatesCS.zeuspower_hits_needed;
			
				hitcount.text="+"+StatesCS.hitcount;
			}	
			else 
			{
				StatesCS.hitcount=0;
			}
		}
		
		// The arrow meter uses a fixed threshold of 10, and 10f keeps the division in float; for
		// example, 7 gives 0.7.
		if(StatesCS.arrowhitcount<10&&StatesCS.bowandarrow)
		{
			StatesCS.arrowhitcount++;
			arrowhitbar.fillAmount=StatesCS.arrowhitcount/10f;
		}
		else if(StatesCS.arrowhitcount>=10 && StatesCS.bowandarrow)
		{
			StatesCS.arrowcharged=true;
			arrowicon.SetActive(true);
			setarrowbutton();
		}
		
	}

	/// <summary>
	/// Same as hit, but a sword hit adds two. The check runs before adding, so with 10 needed a
	/// count of 9 becomes 11, and the next call takes the charged branch.
	/// </summary>
	void hit_single()
	{
		hitanim.Stop();
		hitanim.Play("gonehit");
		if(StatesCS.hitcount<StatesCS.zeuspower_hits_needed && StatesCS.zeuspower==true)
		{
			StatesCS.hitcount++;
			StatesCS.hitcount++;
			hitbar.fillAmount=(float)StatesCS.hitcount/StatesCS.zeuspower_hits_needed;
			
			hitcount.text="+"+StatesCS.hitcount;
		}
		else if(StatesCS.hitcount>=StatesCS.zeuspower_hits_needed && StatesCS.zeuspower)
		{
			
			sethitbutton();
			StatesCS.zeuspowercharged=true;
			if(zeusicon!=null)zeusicon.SetActive(true);
		}
		
		else if(StatesCS.zeuspower==false)
		{
			if(StatesCS.hitcount<StatesCS.zeuspower_hits_needed )
			{
				StatesCS.hitcount++;
				StatesCS.hitcount++;
				hitbar.fillAmount=(float)StatesCS.hitcount/StatesCS.zeuspower_hits_needed;
			
				hitcount.text="+"+StatesCS.hitcount;
			}	
			else 
			{
				StatesCS.hitcount=0;
			}
		}
		
		if(StatesCS.arrowhitcount<10&&StatesCS.bowandarrow)
		{
			StatesCS.arrowhitcount++;
			StatesCS.arrowhitcount++;
			arrowhitbar.fillAmount=StatesCS.arrowhitcount/10f;
		}
		else if(StatesCS.arrowhitcount>=10 && StatesCS.bowandarrow)
		{
			StatesCS.arrowcharged=true;
			arrowicon.SetActive(true);
			setarrowbutton();
		}
	}
	
	
	void idle()
	{
		childanim.Stop();
		childanim.Play("idle");		
	}
	
	
	
	void sethitbutton()
	{		
		hitbutton.SetActive(true);
	}
	
	void setarrowbutton()
	{		
		arrowbutton.SetActive(true);
	}
	
	/// <summary>
	/// A Player leaving while the enemy chases returns it to idle and hides its bars; leaving while
	/// it attacks resumes the chase. Arrow and zeus exits undo their entry counts even after death.
	/// </summary>
	void OnTriggerExit (Collider c)
	{
		if (c.name == "Player"&&!dead) 
		{
			if (moving) {
				stopmovement();
			}
			else 
			{
				detaching ();
			}
		}
		else if (c.name == "arrow") 
		{
			arrowin--;			
		}
		else if (c.name == "zeuspower") 
		{
			zeusin--;
		}
	}
	
	/// <summary>
	/// Takes the point on the weapon's bounds nearest this object's origin, in local space, and
	/// counts the hit only within 1.5 units on x and z. Blood tilts by side: local x -0.4 gives an
	/// angle from -90 to -11.
	/// </summary>
	void bloody_single(Collider c,int d)
	{
		bloodpos=c.ClosestPointOnBounds(transform.position);
		bloodpos_local=transform.InverseTransformPoint(bloodpos);
			if(Mathf.Abs(bloodpos_local.x)<=1.5f&& Mathf.Abs(bloodpos_local.z)<=1.5f)
			{
				if(bloodpos_local.x<0)angle=Random.Range(-90,-10);
			    else angle=Random.Range(10,90);
				unifiedhit_single(d);
				Instantiate(bloodPrefab,bloodpos,Quaternion.Euler(0,0,angle));
			}
		
	}
	/// <summary>
	/// Same as bloody_single, with a tighter 1-unit box and the unifiedhit path.
	/// </summary>
	void bloody(Collider c,int d)
	{
		bloodpos=c.ClosestPointOnBounds(transform.position);
		bloodpos_local=transform.InverseTransformPoint(bloodpos);
			if(Mathf.Abs(bloodpos_local.x)<=1f&& Mathf.Abs(bloodpos_local.z)<=1f)
			{
				if(bloodpos_local.x<0)angle=Random.Range(-90,-10);
			    else angle=Random.Range(10,90);
				unifiedhit(d);
				Instantiate(bloodPrefab,bloodpos,Quaternion.Euler(0,0,angle));
			}
		
	}
	
	/// <summary>
	/// A goon plays "rise" backwards from its end at 1.5x speed, queues run and enables "go" after
	/// goon_start_delay; other enemies enable "go" at once. Either way the enemy becomes moving and
	/// active and shows its bars.
	/// </summary>
	void startmovement() 	
	{
		
		if(goon)				
		{
		print("i am goon");
		childanim.Stop();
		childanim["rise"].speed=-1.5f;
		print("rise l= "+childanim["rise"].length);
		childanim["rise"].time=childanim["rise"].length;
		childanim.Play("rise");
		
		childanim.PlayQueued("run");
			
			StartCoroutine(start_goon_in(goon_start_delay));
		
		
		}
		
		else
		{
			go.SetActive (true);
			childanim.CrossFade ("run");
		print("run");
		}
		on = true;	
		
		moving = true;
		active = true;			
		lifebarouter.gameObject.SetActive (true);
		if (sup)
		supbarouter.gameObject.SetActive (true);
	}
	
	void hidebars(){
	lifebarouter.gameObject.SetActive (false);
		if (sup)
		supbarouter.gameObject.SetActive (false);
	}
	
	void stopmovement()
	{
		go.SetActive (false);
		childanim.CrossFade ("idle");
		moving = false;
		active = false;
		lifebarouter.gameObject.SetActive (false);
		if (sup)
		supbarouter.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Stops the chase and loops a random attack; active stays true, so super charge and melee hits
	/// apply.
	/// </summary>
	void touching()
	{
		go.SetActive (false);
		rand=Random.Range(0,attacktypescount);	
		
		 
			
		
	
		childanim["attack"+rand].wrapMode=WrapMode.Loop;
		childanim["attack"+rand].speed=attack_speed;
		childanim.CrossFade("attack"+rand);
		moving = false;
	}
	
	void detaching()
	{
		go.SetActive (true);		
			childanim.CrossFade ("run");
		print("run det");
		moving = true;		
	}
	
	/// <summary>
	/// The first three prefs hold an upgrade count offset by one, so an unset key gives damage 1.
	/// Arrow and zeus default to 20, and dragon fire to 200.
	/// </summary>
	void getsuperdamages()
	{
		sdamage[0]=PlayerPrefs.GetInt ("s1damage",0)+1;
		sdamage[1]=PlayerPrefs.GetInt ("s2damage",0)+1;
		sdamage[2]=PlayerPrefs.GetInt ("s3damage",0)+1;
		sdamage[3]=PlayerPrefs.GetInt ("s4damage",20);
		sdamage[4]=PlayerPrefs.GetInt ("s5damage",20);
		sdamage[5]=PlayerPrefs.GetInt ("dragonfiredamage",200);
				
	}
	void getnormaldamage()
	{
		ndamage=PlayerPrefs.GetInt ("ndamage",1);
	}
	
	
	/// <summary>
	/// Melee drain: schedules the clip change after hit_duration and calls die before clamping
	/// life, so the bar then reads empty and shows "-damage".
	/// </summary>
	void drainlife(int damage)	
	{
		life-= damage;	
		childanim.Play("hit");
		
		StartCoroutine(continueattackafterhit(hit_duration));
		
		if (life <= 0) 
		{
			die ();
			life = 0;
			updatelifebar ();
		}
		else
		{
			updatelifebar();
		}
	}
	/// <summary>
	/// Ranged drain: queues the next clip by state instead of scheduling a coroutine, and shows the
	/// life bar even for an enemy that is not engaged.
	/// </summary>
	void drainlifedistant(int damage)
	{
		life-= damage;	
		childanim.Play("hit");
		
		if(moving )
		{
			childanim.PlayQueued("run");
			print ("run drainlifedistant");				
		}
		else if(active && !moving)
		{
			rand=Random.Range(0,attacktypescount);
			childanim["attack"+rand].wrapMode=WrapMode.Loop;
			childanim["attack"+rand].speed=attack_speed;
			childanim.PlayQueued("attack"+rand);			
		}
		else if(!active && !moving)
		{
			childanim.PlayQueued("idle");
		}
		
		if (life <= 0) 
		{
			die ();
			life = 0;
			updatelifebar ();			
		}
		else
		{
			lifebarouter.gameObject.SetActive(true);
			updatelifebar ();
			
		}
	}
	
	
	/// <summary>
	/// For example, 30 of 120 life gives a bar scale of 0.25; the label shows the last damage set
	/// by the caller.
	/// </summary>
	void updatelifebar()
	{
		fraction = (float)life / startlife;
		lifebar.localScale = new Vector3 (1, fraction, 1);
		
		gonelife.text="-"+damage;
		gonelifeanim.Stop();
		gonelifeanim.Play("gonelife");		
	}
	
	/// <summary>
	/// Enables the goon collider, hides "go", spawns spirit on the model, crossfades a random die
	/// clip, clears the state flags and starts teardown.
	/// </summary>
	void die()
	{
		if (villaingoon != null&&goon) 
		{
			villaingoon.enabled = true;
		}
		go.SetActive (false);
		speed = Random.Range (9, 20) * 0.1f;		
		print (speed + " speed");
		
		myprefab = Instantiate(spirit, child.transform.position, Quaternion.identity);
		myprefab.transform.parent = child.transform;
		
		
		dieindex=Random.Range(0,die_types);
		print("dieindex="+dieindex);
		childanim["die"+dieindex].speed=1;
		
		childanim.CrossFade ("die"+dieindex);
		
		moving = false;
		active = false;
		dead = true;
		hidebars();
		
		killob();
		// The int overload excludes 5, so the parent plays die1 to die4.
		chanim.Play("die"+Random.Range(1,5));
	}
	
	/// <summary>
	/// Disables the roadblock and this object's colliders so no more triggers arrive, then destroys
	/// the object after 6 seconds.
	/// </summary>
	void killob()
	{
		if(roadblock && block!=null)
		{
		block.enabled=false;
		}
		else
		{
			print("noblcks");
		}
		try
		{
		gameObject.GetComponent<CapsuleCollider>().enabled=false;
		}
		catch
		{
		}
		cc.enabled=false;
		sc.enabled=false;
		StartCoroutine(destroyin(6));
		
	}
	
	/// <summary>
	/// Clears arrowin 1.5 s after the first arrow entry, so partial counts do not carry over.
	/// </summary>
	IEnumerator arrowinreset()
	{
		yield return new WaitForSeconds(1.5f);
		if(arrowin!=0)
		{
			arrowin=0;
		}		
	}
	IEnumerator destroyin(float delay)
	{		
		yield return new WaitForSeconds(delay);
	Destroy (gameObject);
	}
	/// <summary>
	/// Runs only when supstuffs is set: sup_parts[1] shows when sup is true, sup_parts[0]
	/// otherwise.
	/// </summary>
	void choose_sup_part()
	{
		if(sup)
		{sup_parts[0].SetActive(false);
		sup_parts[1].SetActive(true);}
		else
		{
		sup_parts[1].SetActive(false);
		sup_parts[0].SetActive(true);
		}
	}
}

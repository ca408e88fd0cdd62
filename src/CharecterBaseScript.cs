/*
 * Drives one battlefield unit in a Unity scene: a hero, soldier, enemy, gate or tower. Awake and
 * Start choose its stats, facing, collision layers and side markers from ChareterName, myZY, the
 * object name and GlobalVar's mode; NowMode -1 takes the PvP path. The integer h is the command
 * channel: coroutines and hit callbacks write it, and Update turns it into a state, a crossfaded
 * clip and movement. catchemeny raycasts along raytas for enemies or standby markers and restarts
 * itself after short waits, while the attack methods deal damage through beAttack. In PvP, only
 * the copy whose myZY equals GlobalVar.myZY lowers its own health and reports it through PvP.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class CharecterBaseScript : MonoBehaviour
{	
	public Animation spriteAnimation;

	/// <summary>
	/// Copy of speed taken in Start; DoitmFlurrydone writes it back into speed when the Flurry buff
	/// ends.
	/// </summary>
	float basespeed;
	/// <summary>
	/// Move multiplies this by h and Time.deltaTime, so the sign of h (1 or -1) gives the direction
	/// and speed gives the rate.
	/// </summary>
	public float speed; // 移动速度
	
	//0 Idle 1/-1 Walking 3 Attack 4 Death 5 Victor 6 Behit 20 MAC0 21 MAC
	public int h;

	/// <summary>
	/// Type key for nearly every branch here; clips are looked up as ChareterName plus the state
	/// name, so "HERO" in the Walking state plays "HEROWalking".
	/// </summary>
	public string ChareterName =string.Empty; //名字
	
	/// <summary>
	/// State that Update derives from h each frame; Update compares it with lastState so that a
	/// clip is crossfaded only when the state changes.
	/// </summary>
	public CharecterStates _CharecterStates;
	
	/// <summary>
	/// State seen on the previous Update, used to detect a change before crossfading.
	/// </summary>
	private CharecterStates lastState;
	
	float fadeLength = 0.3f; //动画过度

	//-----------------------------------------
	int layerMask = 256;
	/// <summary>
	/// Mask of the unit's own side's layer, used by the warlock heal scans; Start gives E units 256
	/// (layer 8) and S units 512 (layer 9), the reverse of layerMask.
	/// </summary>
	int MylayerMask = 256;
	/// <summary>
	/// Bit mask that selects layer 11; the rays cast with it in catchemeny expect colliders
	/// carrying a StandByPrefab component.
	/// </summary>
	int standbylayerMask =2048;
	/// <summary>
	/// Length of the rays that look for targets; Attack, the archer and witch coroutines all use
	/// it, and the hero's wild attack adds 2.
	/// </summary>
	public float AttackDistance; // 攻击距离
	/// <summary>
	/// Shorter ray length for finding standby markers; Start sets it per type, and the warlock uses
	/// AttackDistance-4, so a distance of 9 gives 5.
	/// </summary>
	public float standbyDistance;
	/// <summary>
	/// Facing direction for every target ray; Start sets transform.right for side S and its
	/// negation for E units while the battle is active.
	/// </summary>
	Vector3 raytas; // 碰撞检查射线向量
	/// <summary>
	/// Height and depth that Move writes into the position every walking frame, so y or z changed
	/// by other code is replaced while h is 1 or -1; z is kept as y*12 wherever both are set.
	/// </summary>
	float y,z;
	/// <summary>
	/// Number of attack clips; a random ra from 1 to AttackCount selects the clip suffix ra-1, so a
	/// value of 3 plays one of the clips ending in 0, 1 and 2.
	/// </summary>
	public int AttackCount =1;
	
	//---------------------------sound
	public AudioSource swishSound;
	public AudioSource hitSound;
	


	//-----------------------------------------
	//属性值

	public string myZY=string.Empty; //自己的阵营S E
	/// <summary>
	/// Damage handed to beAttack by this unit's attacks; the warlock's heal uses it negated, and
	/// DoitmSpartanSouls scales it for a while.
	/// </summary>
	public float AttackValue; 
	/// <summary>
	/// AttackValue recorded in Start, after enemy scaling; DoitmSpartanSoulsdone restores it.
	/// </summary>
	float baseAttackValue;
	/// <summary>
	/// Subtracted from each incoming hit; a value of exactly 9999 also keeps showblood from
	/// spawning a blood effect.
	/// </summary>
	public float DefenseValue; 
	/// <summary>
	/// Maximum health recorded in Start; the overhead bar width is LiveValue/baseLiveValue*12, and
	/// healing is clamped to it.
	/// </summary>
	public float baseLiveValue;
	/// <summary>
	/// Current health; at or below 0 the search loop and attack methods switch the unit into the
	/// death state.
	/// </summary>
	public float LiveValue;

	/// <summary>
	/// Parent object of the overhead health bar; it stays hidden until showblodbar shows it and
	/// countdownBloodBar hides it again.
	/// </summary>
	public tk2dSprite bloodBar; //对象的血量
	/// <summary>
	/// The "Bar" child sprite of bloodBar; only its x scale changes, 12 meaning full health and 0
	/// meaning dead.
	/// </summary>
	tk2dSprite bloodValue; //对象的血量
	//-----------------------------
	public GameObject otherobject; //按需加载的
	/// <summary>
	/// Cast effect spawned at the witch's hand in WitchAttack.
	/// </summary>
	public GameObject otherobject_Add; 
	public GameObject bloodeffect;
	/// <summary>
	/// When true, beAttack never starts the knockback in doBehit, though damage is still applied.
	/// </summary>
	public bool CanotBehit=false;
	//------------------------------
	public HeroBloodScript heroblood;
	//------------------------------
	bool isArcher=false;
	//------------------------------
	float teporiginy;
	
	/// <summary>
	/// Set true by setSwangshangzoutrue 8 seconds after a unit is placed on the wall top; from then
	/// on Move raises the unit back to teporiginy.
	/// </summary>
	bool Swangshangzou;
	
	//------------------------------
	public HEROScript heroscript;
	/// <summary>
	/// Sprite prefab cloned for the short flash of the hero's wild attack.
	/// </summary>
	public tk2dSprite heromagic1sprite;
	/// <summary>
	/// Extra fraction added to the spell timing; waits are written base+base*Flurryincrease, so at
	/// 1 the witch's 0.3 s chant lasts 0.6 s, and during Flurry with a multiplier of 1.5 it becomes
	/// 0.5 and the chant lasts 0.45 s.
	/// </summary>
	float Flurryincrease=1;
	
	//-------------------------------------
	public GameObject itmFlurryIco; //狂暴图标
	public GameObject itmSpartanSoulsIco; //斯巴达之魂图标 
	
	//------------------敌我以及人口相关部分
	public int Renkou; //自身费用
	
	/// <summary>
	/// Side-marker instance created from a "YY" prefab and parented at a hand-set offset for each
	/// type; OdoDeath hides it.
	/// </summary>
	GameObject YY; //敌我标识
	/// <summary>
	/// Second marker, used only by the wide mounted types, which carry one marker near each end.
	/// </summary>
	GameObject YY1;

	//------------------关卡:主城的话  初始化自己 ，其他的话设置一些东西
	string inStansName; //当前模版名
	
	/// <summary>
	/// gateScript of the gate object, fetched in Start; beAttack calls its shack and gatebb, so
	/// only gate objects may reach those paths.
	/// </summary>
	gateScript gate;

	// ------------------------------------特效部分
	int gblayer=4096;
	
	/// <summary>
	/// blood1 and blood2 are screen overlays loaded only for the hero; beAttack spawns one of them
	/// under UImainPanel when the hero is badly hurt.
	/// </summary>
	GameObject blood1; //血红色
	GameObject blood2; //血蓝色
	
	/// <summary>
	/// Parent panel for the hero's blood overlays, found by name in Awake.
	/// </summary>
	GameObject UImainPanel; //格挡效果节点

	/// <summary>
	/// heroDf1 and heroDf0 are hit flashes that showDf turns on briefly, chosen by which hero
	/// attack clip is playing.
	/// </summary>
	public GameObject heroDf1;
	public GameObject heroDf0;
	
	//--------------------------------自检相关 TD
	string ArcherTowerName; //自检身份

	//----------------------FOR PVP
	public string PvPNo=string.Empty; // 用户英雄的唯一标示
	
	/// <summary>
	/// Reused rotation value; the archer coroutines set its Euler angles and copy it onto the
	/// arrow.
	/// </summary>
	Quaternion rotation = Quaternion.identity;
	
	//==============================

	void Awake() {
		
		// Towers are recognised by their exact object name, not by ChareterName; every tower check
		// in this class compares this copy.
		ArcherTowerName=name;
		
		// Side S units other than the gate and the towers: the hero gets its stats and pickup
		// loop, and the other types get walk speed and side markers.
		if(myZY=="S" && ChareterName!="Gate" && ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower") //我方的部队 
		{
			if(ChareterName=="HERO")
			{
				// In PvP the local player's hero stats come from GlobalVar and the other player's
				// from the PvP.O fields; outside PvP, GlobalVar is always used.
				if(GlobalVar.NowMode==-1)
				{
					if(GlobalVar.myZY==myZY) {
						LiveValue=GlobalVar.LeonidasLiveValue;
						DefenseValue=GlobalVar.LeonidasDefenseValue;
						AttackValue=GlobalVar.LeonidasAttackValue;
					}
					else{
						LiveValue=PvP.OLeonidasLiveValue;
						DefenseValue=PvP.OLeonidasDefenseValue;
						AttackValue=PvP.OLeonidasAttackValue;
					}
				}
				else {
					LiveValue=GlobalVar.LeonidasLiveValue;
					DefenseValue=GlobalVar.LeonidasDefenseValue;
					AttackValue=GlobalVar.LeonidasAttackValue;
				}
		        // Walk clip speed 1.3 for the hero; Cavalry and Royal_Knight below get the same
		        // value.
		        animation["HEROWalking"].speed = 1.3f;
		        blood1 =(GameObject)Resources.Load("UI/blood1");
		        blood2 =(GameObject)Resources.Load("UI/blood2");
		        UImainPanel=GameObject.Find("UImainPanel");

				// Direction of the pickup ray in goldandSliver; this block points it right, and
				// the block below points it left.
				raytasGB=transform.right;
				StartCoroutine(goldandSliver());
		        YY=(GameObject)Instantiate(Resources.Load("YY4"));
		        YY.transform.parent=transform;
		        YY.transform.localPosition=new Vector3(-0.1038456f,-0.04326868f,0.2f);
				PvPNo="Leonidas";
			}
			else
			{
				// These icons are dereferenced without a null check, so every non-hero S prefab
				// that reaches here needs both set.
				itmFlurryIco.SetActive(false);
				itmSpartanSoulsIco.SetActive(false);

				if(ChareterName=="Cavalry") {
			        animation["CavalryWalking"].speed = 1.3f; //角色移动动画速度
					YY=(GameObject)Instantiate(Resources.Load("YY2")); //敌我标识
					YY.transform.parent=transform;
					YY.transform.localPosition=new Vector3(0.7972851f,0.07205105f,0.2f); 
					YY1=(GameObject)Instantiate(Resources.Load("YY2"));
					YY1.transform.parent=transform;
					YY1.transform.localPosition=new Vector3(-1.248989f,0.07205105f,0.2f);
				}
				else if(ChareterName=="Royal_Knight") {
			        animation["Royal_KnightWalking"].speed = 1.3f;
		        	YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0.6f,0.04f,0.2f);
			        YY1=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY1.transform.parent=transform;
			        YY1.transform.localPosition=new Vector3(-1.41f,0.04f,0.2f);
				}
				else if(ChareterName=="Swordsman") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY1"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0.2098923f,-0.1343446f,0.2f);
				}
				else if(ChareterName=="Pikeman") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY1"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0.06230545f,-0.08307552f,0.2f);
				}
				else if(ChareterName=="Archer") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0.4469032f,0.03724194f,0.2f);
				}
				else if(ChareterName=="Armored_Swordsman") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.0165329f,0.06868839f,0.2f);
				}
				else if(ChareterName=="Royal_Guards") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY3"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0.08145905f,0.03698397f,0.2f);
				}
				else if(ChareterName=="Warlock") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0.1201229f,-0.04804897f,0.2f);
				}
				else if(ChareterName=="Witch") {
		        	YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.03461456f,0.04326868f,0.2f);
				}
				
				// A unit placed above y 7.6 counts as being on the wall top; the mounted types are
				// excluded and stay where they were placed.
				if(transform.position.y>7.6) //放置在城墙顶上
				{
					if(ChareterName!="Royal_Knight" && ChareterName!="Cavalry") 
					{
						teporiginy =transform.position.y;
						// Compresses the height above 7.6 to 41.1% and keeps the original in
						// teporiginy; y 9.0 becomes 0.411*1.4+7.6 = 8.1754, and Move later climbs
						// back to 9.0.
						transform.position =new Vector3(transform.position.x, 0.411f*(teporiginy-7.6f)+7.6f, transform.position.z);
						
						//换成这样的方式，落下去
						StartCoroutine(setSwangshangzoutrue());
						
					}

				}
			}
		}
		else if(ChareterName!="Gate"  && ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower") //敌方部队  处理障碍与城门
		{
				// Enemy units other than the gate and the towers get the PlayerE tag.
				tag="PlayerE";
		}
		
		// Instance name without the clone suffix, so "KuLouB3(Clone)" becomes "KuLouB3"; Attack
		// uses it to choose a hit sound.
		inStansName=name.Replace("(Clone)", string.Empty);
		

		// Runs for any HERO when the local player is side E in PvP: stats are read again by
		// ownership, the pickup ray points left and the pickup loop is started.
		if(GlobalVar.NowMode==-1 && GlobalVar.myZY=="E" && ChareterName=="HERO")
		{
			if(GlobalVar.myZY==myZY) {
				LiveValue=GlobalVar.LeonidasLiveValue;
				DefenseValue=GlobalVar.LeonidasDefenseValue;
				AttackValue=GlobalVar.LeonidasAttackValue;
			}
			else{
				LiveValue=PvP.OLeonidasLiveValue;
				DefenseValue=PvP.OLeonidasDefenseValue;
				AttackValue=PvP.OLeonidasAttackValue;
			}
			
			
	        animation["HEROWalking"].speed = 1.3f;
	        blood1 =(GameObject)Resources.Load("UI/blood1");
	        blood2 =(GameObject)Resources.Load("UI/blood2");
	        UImainPanel=GameObject.Find("UImainPanel");
			
			raytasGB=transform.right*-1;
			StartCoroutine(goldandSliver());
		}
		
		// The towers turn round in Start.
		if(GlobalVar.NowMode==-1 && myZY=="E" && ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower") {
			// E units in PvP are mirrored on x to face left; towers are skipped here because Start
			// flips them itself.
			transform.localScale =new Vector3(transform.localScale.x * -1,transform.localScale.y,transform.localScale.z);
			// PvPNo is the key passed with every PvP message about this unit, so each hero and
			// gate gets a fixed key per side.
			if(ChareterName=="HERO"){
				PvPNo="LeonidasE";
				
		        YY=(GameObject)Instantiate(Resources.Load("YY4"));
		        YY.transform.parent=transform;
		        YY.transform.localPosition=new Vector3(-0.1038456f,-0.04326868f,0.2f);
			}
			else if(ChareterName=="Gate"){
				PvPNo="EgateLive";
			}
		}
		else if(GlobalVar.NowMode==-1 && myZY=="S" && ChareterName=="Gate"){
			PvPNo="SgateLive";
		}
	}
	
	// Use this for initialization
	IEnumerator Start () {
		
		
		//血条设置
		if(GlobalVar.NowMode!=-1) {
			// Start runs as a coroutine, so its waits delay the first movement. Outside PvP the
			// hero shows health through heroblood and gets no overhead bar, so bloodValue is
			// fetched only for the other types.
			if(ChareterName!="HERO") {
				//当前血量
				bloodValue=(tk2dSprite)bloodBar.transform.FindChild("Bar").gameObject.GetComponent("tk2dSprite");
				bloodBar.gameObject.SetActive(false); //对象的血量
			}
		}
		else{
			// In PvP every unit gets a bar, tinted red for the other player's units and green for
			// the local player's, and hidden until it is hit.
			bloodValue=(tk2dSprite)bloodBar.transform.FindChild("Bar").gameObject.GetComponent("tk2dSprite");
			if(GlobalVar.myZY!=myZY) {
				bloodValue.color =new Color(0.851f,0,0,1);
			}
			else {
				bloodValue.color =new Color(0.075f,1,0,1);
			}
			bloodBar.gameObject.SetActive(false); //对象的血量
		}
		
		//特殊属性

		if(GlobalVar.NowMode!=-1) {
			if(myZY=="S" && ChareterName=="Gate") {
				// The S gate's health is read from CastleManager.CastleGate.attackValue in every
				// non-PvP mode.
				LiveValue=CastleManager.CastleGate.attackValue;
			}
		}
		else {//pvp
			
			if(ChareterName=="Gate") {
				if(myZY==GlobalVar.myZY) {
					LiveValue=CastleManager.CastleGate.attackValue;
				}
				else{
					// The other player's gate takes its health from PvP.OCastleGate.
					LiveValue=PvP.OCastleGate;
				}
			}


			// PvP standby distances per type; the non-E branch below sets the same table for side
			// S in every mode.
			if(ChareterName=="Swordsman" || ChareterName=="Armored_Swordsman" || ChareterName=="Royal_Guards") {
			      standbyDistance=2f;
			}
			else if(ChareterName=="Pikeman") {
			      standbyDistance=2.8f;
			}
			else if(ChareterName=="Royal_Knight" || ChareterName=="Cavalry"){ //抽点
			      standbyDistance=2.8f;
			}
			else if(ChareterName=="Witch" || ChareterName=="Archer") {
					standbyDistance=2.8f;
			}
			else if(ChareterName=="Warlock") {
					standbyDistance=AttackDistance-4;
			}
		}
		
		
		// Maximum values are recorded after Awake and the gate setup; E units record them again
		// further down, after scaling.
		baseLiveValue=LiveValue;
		baseAttackValue=AttackValue;
		basespeed=speed;
		
		Flurryincrease=1;
		y = transform.position.y;
		if(myZY=="E") {
			// Everything in this block needs an active battle; an E unit created while
			// GlobalVar.isable is false keeps the default masks and raytas.
			if(GlobalVar.isable) {
				//新手特殊处理 begin
				if(ChareterName=="QiShi") {
					// Fixed health and attack for two tutorial types; they replace the prefab
					// values before the scaling below.
					LiveValue=1785f;
					AttackValue=357f;
					YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-1.000942f,0.04549694f,0.2f);
			        YY1=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY1.transform.parent=transform;
			        YY1.transform.localPosition=new Vector3(1.273926f,0.04549694f,0.2f);
				}
				else if(ChareterName=="BianFu") {
					LiveValue=750f;
					AttackValue=218f;
					YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(0f,-0.1542282f,0.2f);
				}
				else if(ChareterName=="KuLouA") {
					YY=(GameObject)Instantiate(Resources.Load("YY1"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.07957554f,-0.08f,0.2f);
				}
				else if(ChareterName=="KuLouB") {
					YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.06782818f,-0.09164476f,0.2f);
				}
				else if(ChareterName=="KuLouC") {
					YY=(GameObject)Instantiate(Resources.Load("YY3"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.0348053f,-0.1411757f,0.2f);
				}
				else if(ChareterName=="KuLouH") {
					YY=(GameObject)Instantiate(Resources.Load("YY2"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.07337952f,0.05870247f,0.2f);
				}	
				else if(ChareterName=="KuLouI") {
					YY=(GameObject)Instantiate(Resources.Load("YY3"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.0348053f,-0.1411757f,0.2f);
				}
				else if(ChareterName=="KuLouL") {
					YY=(GameObject)Instantiate(Resources.Load("YY3"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.0348053f,-0.1411757f,0.2f);
				}
				else if(ChareterName=="GuaiWu") {
					YY=(GameObject)Instantiate(Resources.Load("YY3"));
			        YY.transform.parent=transform;
			        YY.transform.localPosition=new Vector3(-0.2030106f,0.009214878f,0.2f);
				}
				//新手特殊处理 end

				if(GlobalVar.NowMode!=-1) {
					// Each completed count adds 30%, so health 1000 with completed 2 becomes
					// 1000+1000*2*0.3 = 1600.
					LiveValue=LiveValue+LiveValue*GlobalVar.completed*0.3f;
					AttackValue=AttackValue+AttackValue*GlobalVar.completed*0.3f;
					if(GlobalVar.NowMode==0) {
						// Mode 0 then scales by wave: waves below 30 add nothing; 30-39, 40-49 and
						// 50-59 start at 1.2, 1.4 and 1.6 and add 0.02 per wave, so wave 35 gives
						// 1.3 and 1600 becomes 2080; from wave 60 on the factor is 1.8.
						if(GlobalVar.nowWave<30){
						}
						else if(GlobalVar.nowWave>=30 && GlobalVar.nowWave<=39) {
							var wavesIn =GlobalVar.nowWave %30;
							LiveValue=LiveValue*(1.2f+0.02f*wavesIn);
							AttackValue=AttackValue*(1.2f+0.02f*wavesIn);
						}
						else if(GlobalVar.nowWave>=40 && GlobalVar.nowWave<50) {
							var wavesIn =GlobalVar.nowWave %40;
							LiveValue=LiveValue*(1.4f+0.02f*wavesIn);
							AttackValue=AttackValue*(1.4f+0.02f*wavesIn);
						}
						else if(GlobalVar.nowWave>=50 && GlobalVar.nowWave<60) {
							var wavesIn =GlobalVar.nowWave %50;
							LiveValue=LiveValue*(1.6f+0.02f*wavesIn);
							AttackValue=AttackValue*(1.6f+0.02f*wavesIn);
						}
						else {
							LiveValue=LiveValue*(1.8f);
							AttackValue=AttackValue*(1.8f);
						}
						
					}
					else{
						// Every other non-PvP mode uses a flat factor of 1.8.
						LiveValue=LiveValue*1.8f;
						AttackValue=AttackValue*1.8f;
					}
				}
				else if(ChareterName=="HERO") {
					if(GlobalVar.myZY==myZY) {
						LiveValue=GlobalVar.LeonidasLiveValue;
						DefenseValue=GlobalVar.LeonidasDefenseValue;
						AttackValue=GlobalVar.LeonidasAttackValue;
					}
					else{
						LiveValue=PvP.OLeonidasLiveValue;
						DefenseValue=PvP.OLeonidasDefenseValue;
						AttackValue=PvP.OLeonidasAttackValue;
					}
				}
				//-----------------新手特殊处理
				baseLiveValue=LiveValue;
				baseAttackValue=AttackValue;
				//-----------------新手特殊处理
				gameObject.layer =8; //8 检测层不一样8 backage 障碍
				layerMask = 512;
				MylayerMask = 256;
				raytas = transform.right*-1;
				
				
				
			}
			
			if(ChareterName!="HERO" && ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower")
			{
				// 随机出现位置
				if(GlobalVar.isable) {
					// Adds up to ±0.2 of vertical jitter, kept within 5.3545 to 9.2; a result
					// above 9.2 is reset to 9.2 minus up to 0.2, and one below the floor to the
					// floor plus up to 0.2.
					y=y+Random.Range(-0.2f,0.2f);
					if(y>9.2f) {
						y=9.2f-Random.Range(0f,0.2f);
					}
					else if(y<5.3545f) {
						y=5.3545f+Random.Range(0f,0.2f);
					}
					transform.position =new Vector3(transform.position.x, y, transform.position.z);
				}
				
				// Units stand idle for a random 0.1-1 s before walking left, so a group does not
				// move in lockstep.
				h=0;
				//2步看齐
				yield return new WaitForSeconds(Random.Range(0.1f, 1f));
				h=-1;
			}
			// Only the BianFu type loads the bianfuY prefab that beAttack and BianFuBack
			// instantiate.
			if(ChareterName=="BianFu") {
				bianfuY=(GameObject)Resources.Load("bianfuY");
				StartCoroutine(BianFuGo());
			}
			
		}
		else{
			// Side S units: layer 9, enemy mask 256 for layer 8, own mask 512, and rays cast to
			// the right.
			gameObject.layer =9;
			layerMask = 256;
			MylayerMask = 512;
			raytas = transform.right;
			
			if(ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower")
			{
				// Non-tower S units walk at once; the hero is set walking for 0.01 s and then
				// idle.
				if(ChareterName!="HERO"){
					h = 1;
				}
				else{
					h = 1;
					yield return new WaitForSeconds(0.01f);
					h = 0;
				}
			}



			// Same standby table as the PvP branch above; it also covers S units outside PvP.
			if(ChareterName=="Swordsman" || ChareterName=="Armored_Swordsman" || ChareterName=="Royal_Guards") {
			      standbyDistance=2;
			}
			else if(ChareterName=="Pikeman") {
			      standbyDistance=2.8f;
			}
			else if(ChareterName=="Royal_Knight" || ChareterName=="Cavalry"){ //抽点
			      standbyDistance=2.8f;
			}
			else if(ChareterName=="Witch" || ChareterName=="Archer") {
					standbyDistance=2.8f;
			}
			else if(ChareterName=="Warlock") {
					standbyDistance=AttackDistance-4;
			}
		}
		

		
		//将领造型和属性
		if(ArcherTowerName=="ArcherTower") {
			// Tower attack comes from CastleManager; PvP cuts it to 60% for the archer tower and
			// 50% for the witch tower and fixes the range.
			AttackValue=CastleManager.ArcherTower.attackValue;
			if(GlobalVar.NowMode==-1) {
				AttackValue=CastleManager.ArcherTower.attackValue*0.6f;
				AttackDistance=10f;
				if(myZY=="E") {
					//自动反转180度
					transform.localScale =new Vector3(transform.localScale.x * -1,transform.localScale.y,transform.localScale.z);
				}	
				// For the other player's tower a level above 0 selects its attack from
				// LevelAndGold, still scaled by 0.6.
				if(GlobalVar.myZY!=myZY && PvP.OArcherTowerLever>0) {
					AttackValue=CastleManager.ArcherTower.LevelAndGold[PvP.OArcherTowerLever].Attack*0.6f;
				}
			}
			Debug.Log("ArcherTower:"+AttackValue);
		}
		else if(ArcherTowerName=="WitchTower") {
			AttackValue=CastleManager.WitchTower.attackValue;
			if(GlobalVar.NowMode==-1) {
				AttackValue=CastleManager.WitchTower.attackValue*0.5f;
				PvP.ChatManage[PvPNo]=(CharecterBaseScript)gameObject.GetComponent("CharecterBaseScript");
				AttackDistance=9f;
				if(myZY=="E") {
					//自动反转180度
					transform.localScale =new Vector3(transform.localScale.x * -1,transform.localScale.y,transform.localScale.z);
				}
	
				if(GlobalVar.myZY!=myZY && PvP.OWitchTowerLever>0) {
					AttackValue=CastleManager.WitchTower.LevelAndGold[PvP.OWitchTowerLever].Attack*0.5f;
				}
			}
		}
		else if(GlobalVar.isable) {
			//固定位置
			y = transform.position.y;
			// Non-tower units in an active battle are pinned to their current height with z =
			// y*12, the same relation Move keeps.
			z=y*12;
			transform.position =new Vector3(transform.position.x, y, z);
		}
		
		//搜寻敌人
		if(ChareterName!="Gate") {
			// Outside PvP every non-gate unit starts its search loop here; in PvP a Warlock loops
			// only on its owner's client and a Witch only on the other client.
			if(GlobalVar.NowMode!=-1) {
				StartCoroutine(catchemeny());
			}
			else {
				if(ChareterName!="Warlock" && ChareterName!="Witch") { //不是技能兵种
					StartCoroutine(catchemeny());
				}
				else{
					if(GlobalVar.myZY==myZY && ChareterName=="Warlock") {
						StartCoroutine(catchemeny());
					}
					else if(GlobalVar.myZY!=myZY && ChareterName=="Witch") {
						StartCoroutine(catchemeny());
					}
				}
			}
		}
		else{
			// The gate never searches; it only keeps its gateScript for hit and death effects.
			gate = (gateScript)gameObject.GetComponent("gateScript");
		}
		
		
		// PvP bars are drawn at the starting ratio, skipped when the maximum health is 0 so that
		// no division by zero occurs.
		if(GlobalVar.NowMode==-1 && baseLiveValue!=0) {
			bloodValue.scale =new Vector3(LiveValue/baseLiveValue*12, 1, 1);
		}
	}
	
	Vector3 raytasGB;
	Vector3 newec;
	
	RaycastHit hit;
	/// <summary>
	/// Hero pickup loop: every 0.1 s it casts a 4-unit ray from 2 units left of the hero along
	/// raytasGB on the mask 4096 (layer 12), collecting a "YD" or "GD" tagged object it hits, and
	/// then starts a new copy of itself.
	/// </summary>
	IEnumerator goldandSliver() {
		
		newec=new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
		// The origin is fixed 2 units left of the hero on x, whichever way raytasGB points.
		if(Physics.Raycast(newec, raytasGB, out hit ,4, gblayer))
		{
			if(hit.transform.gameObject.tag=="YD") {
				YdSpriteScript yds =(YdSpriteScript)hit.transform.gameObject.GetComponent("YdSpriteScript");
				yds.got();
			}
			else if(hit.transform.gameObject.tag=="GD") {
				goldsSpriteScript gds =(goldsSpriteScript)hit.transform.gameObject.GetComponent("goldsSpriteScript");
				StartCoroutine(gds.got());
			}
		}

		yield return new WaitForSeconds(0.1f);
		
		// Each pass starts a new coroutine instead of looping, so the loop runs until the object
		// is destroyed or disabled.
		StartCoroutine(goldandSliver());
	}
	
	
	Vector3 movement;
	Vector3 targetDirection;
	float targetSpeed;
	
	/// <summary>
	/// Attack clip number chosen in Update; Attack uses it to choose the hero's flash and sound.
	/// </summary>
	int nowAttcknum;
	int ra;
	/// <summary>
	/// True only while catchemeny is inside one of its waits; trycatchemeny and Behitdone check it
	/// so that a second search loop is not started.
	/// </summary>
	bool iscatchemenywaiting=false;
	RaycastHit thit;
	/// <summary>
	/// Each frame it first crossfades a clip if the state changed since the last frame, then maps h
	/// to a state. So a new h is seen as an animation change on the following frame, and values of
	/// h missing from the map leave the state as it is.
	/// </summary>
	void Update () {

		//--------动画
		if(lastState!=_CharecterStates && ChareterName!="Gate")
		{
			if(_CharecterStates==CharecterStates.Attack)
			{
				// The int overload of Random.Range excludes its maximum, so ra runs from 1 to
				// AttackCount and the clip suffix from 0 to AttackCount-1.
				ra=Random.Range(1, AttackCount+1);
				nowAttcknum=ra;
				animation.CrossFade(ChareterName+_CharecterStates.ToString()+(ra-1));
			}
			else{
				if(h!=20) {
					animation.CrossFade(ChareterName+_CharecterStates.ToString());
				}
				else {
					// The MAC0 state (h 20) is played directly instead of crossfaded, so it starts
					// without blending.
					animation.Play(ChareterName+_CharecterStates.ToString());
				}
			}
			
			lastState=_CharecterStates;
				
			// The hero doubles GlobalVar.MagicAdd while idle and sets it back to the base rate in
			// any other state.
			if(ChareterName=="HERO")
			{
				if(_CharecterStates==CharecterStates.Idle) {
					GlobalVar.MagicAdd=GlobalVar.MagicAddBase*2;
				}
				else{
					GlobalVar.MagicAdd=GlobalVar.MagicAddBase;
				}

			}
			
			
			//同步BUFF

			if(GlobalVar.NowMode==-1) {
				// In PvP the client that runs a unit's loop (the owner for a Warlock, the other
				// client for a Witch) sends h with every state change.
				if(ChareterName=="Warlock" && GlobalVar.myZY==myZY) {
					PvP.sendMwarlockstats(PvPNo,h.ToString());
				}
				else if(ChareterName=="Witch" && GlobalVar.myZY!=myZY) {
					PvP.sendMwarlockstats(PvPNo,h.ToString());
				}
			}		
		}
		//----------------
		
		if(h==1)
		{
			// Both 1 and -1 mean walking; Move reads the sign of h as the direction.
			_CharecterStates = CharecterStates.Walking;
			Move();
		}
		else if(h==-1)
		{
			_CharecterStates = CharecterStates.Walking;
			Move();
		}
		else if(h==0)
		{
			_CharecterStates = CharecterStates.Idle;
		}
		else if(h==3)
		{
			_CharecterStates = CharecterStates.Attack;
		}
		else if(h==4)
		{
			_CharecterStates = CharecterStates.Death;
		}
		else if(h==5)
		{
			_CharecterStates = CharecterStates.Victor;
		}
		else if(h==6)
		{
			_CharecterStates = CharecterStates.Behit;
		}
		else if(h==20) {
			_CharecterStates = CharecterStates.MAC0;
		}		
		else if(h==21) {
			_CharecterStates = CharecterStates.MAC;
		}
	}
	
	
	//===================================================核心控制函数
	
	public void trycatchemeny() {
		// A pass that sets h to 3 ends without starting another, so attack code restarts the
		// search through here; the flag only blocks a second loop while one is waiting.
		if(!iscatchemenywaiting) {
			StartCoroutine(catchemeny());
		}
	} 
	 
	/// <summary>
	/// One decision pass: attack when a target is in range, stop at a standby marker, otherwise
	/// walk; every non-attack branch waits with iscatchemenywaiting set and then starts a fresh
	/// pass. Once GlobalVar.isable is false the pass ends with victory or death instead.
	/// </summary>
	public IEnumerator catchemeny() {
		//----------------开始英雄 
		if(GlobalVar.isable) {
			if(LiveValue>0)
			{
				// Any collider on the enemy layer within AttackDistance sets the attack state, and
				// the pass ends without restarting.
				if(ChareterName!="Warlock" && Physics.Raycast(transform.position, raytas, AttackDistance, layerMask))  //非技能兵种
				{
					iscatchemenywaiting=false;
					h = 3;
				}
				else if(ChareterName=="Warlock") {//技能兵种
					if(GlobalVar.NowMode!=-1) {
						Warlocktep =new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
					}
					else{
						
						if(myZY=="S") {
							Warlocktep =new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
						}
						else{
							Warlocktep =new Vector3(transform.position.x+2,transform.position.y,transform.position.z);
						}
					}


					// Scans its own side's layer; finding any ally below maximum health sets the
					// attack state, which WarlockAddBlood uses to heal.
					RaycastHit[] hits=Physics.RaycastAll(Warlocktep, raytas, AttackDistance,MylayerMask);
					int j=0;
					
					foreach(RaycastHit hit in hits) {
						targtWarlock = (CharecterBaseScript)hit.collider.gameObject.GetComponent("CharecterBaseScript");
						if(targtWarlock.LiveValue<targtWarlock.baseLiveValue) {
							j++;
							break;
						}
					}
					
					// A wounded ally takes priority over an enemy in range.
					if(j>0) {
						 h = 3; //释放技能
					}
					else if(Physics.Raycast(transform.position, raytas, AttackDistance, layerMask))
					{
						h = 3;
					}
					else if(GlobalVar.NowMode!=-1) {
						
						// Outside PvP the warlock idles at a standby marker while
						// GlobalVar.StandbyFlag is set; otherwise it walks toward the enemy side.
						if(GlobalVar.StandbyFlag && ChareterName!="HERO" && Physics.Raycast(transform.position, raytas, standbyDistance, standbylayerMask))
						{//待机
							h = 0;
							
							iscatchemenywaiting=true;
							yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
							iscatchemenywaiting=false;
							StartCoroutine(catchemeny());
						}
						else{
							// 向前走
							if(myZY=="S") 
							{
								h = 1;
							}
							else
							{
								h = -1;
							}
							iscatchemenywaiting=true;
							yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
							iscatchemenywaiting=false;
							StartCoroutine(catchemeny());

						}
						
					}
					else if(((GlobalVar.StandbyOFlag && GlobalVar.myZY!=myZY) || (GlobalVar.StandbyFlag && GlobalVar.myZY==myZY)) && ChareterName!="HERO" && Physics.Raycast(transform.position, raytas,out thit ,standbyDistance, standbylayerMask))
					{
						StandByPrefab stb =(StandByPrefab)thit.collider.gameObject.GetComponent("StandByPrefab");
						if((stb.isS && myZY=="S" )|| (!stb.isS && myZY=="E")) {
							Debug.Log(stb.isS+"*"+myZY+"*"+GlobalVar.StandbyOFlag+"*"+GlobalVar.StandbyFlag+"*"+GlobalVar.myZY);
							h = 0;
						}

						iscatchemenywaiting=true;
						yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
						iscatchemenywaiting=false;
						StartCoroutine(catchemeny());
					}
					else if( (GlobalVar.StandbyOFlag && GlobalVar.myZY!=myZY) || (GlobalVar.StandbyFlag && GlobalVar.myZY==myZY)) {
						if(myZY=="S") 
						{
							h = 1;
						}
						else
						{
							h = -1;
						}
						iscatchemenywaiting=true;
						yield return new WaitForSeconds(0.1f);
						iscatchemenywaiting=false;
						StartCoroutine(catchemeny());
					}
					else {
						// 向前走
						if(myZY=="S") 
						{
							h = 1;
						}
						else
						{
							h = -1;
						}
						iscatchemenywaiting=true;
						yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
						iscatchemenywaiting=false;
						StartCoroutine(catchemeny());
					}
				}
				else if(GlobalVar.StandbyFlag && myZY=="S" && GlobalVar.NowMode!=-1 && ChareterName!="HERO" && Physics.Raycast(transform.position, raytas, standbyDistance, standbylayerMask))
				{
					// 待机
					h=0;
					
					iscatchemenywaiting=true;
					yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
					iscatchemenywaiting=false;
					StartCoroutine(catchemeny());
				
				}
				else if(GlobalVar.StandbyFlag && myZY=="S" && GlobalVar.NowMode!=-1)
				{
					iscatchemenywaiting=true;
					yield return new WaitForSeconds(0.05f);
					iscatchemenywaiting=false;
					//攻击对象死亡
					if (LiveValue>0)
					{
						// Towers idle; non-hero E units walk left and non-hero S units walk right.
						if(ArcherTowerName=="ArcherTower" || ArcherTowerName=="WitchTower")
						{
							h = 0;
						}
						else if(myZY=="E" && ChareterName!="HERO") {
							h = -1;
						}
						else if(myZY=="S" && ChareterName!="HERO") {
							h = 1;
						}
						
						StartCoroutine(catchemeny());
					}
					else
					{
						h = 4;
						gameObject.layer =0;
						gameObject.collider.enabled = false;
						_CharecterStates = CharecterStates.Death;
						tag=string.Empty;
					}
						
				}
				else if(((GlobalVar.StandbyOFlag && GlobalVar.myZY!=myZY) || (GlobalVar.StandbyFlag && GlobalVar.myZY==myZY)) && GlobalVar.NowMode==-1 && ChareterName!="HERO" && Physics.Raycast(transform.position, raytas,out thit ,standbyDistance, standbylayerMask))
				{
					StandByPrefab stb =(StandByPrefab)thit.collider.gameObject.GetComponent("StandByPrefab");
					if((stb.isS && myZY=="S" )|| (!stb.isS && myZY=="E")) {
						h = 0;
					}

					iscatchemenywaiting=true;
					yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
					iscatchemenywaiting=false;
					StartCoroutine(catchemeny());
				}
				else if(((GlobalVar.StandbyOFlag && GlobalVar.myZY!=myZY) || (GlobalVar.StandbyFlag && GlobalVar.myZY==myZY)) && GlobalVar.NowMode==-1)
				{
					iscatchemenywaiting=true;
					yield return new WaitForSeconds(0.05f);
					iscatchemenywaiting=false;
					//攻击对象死亡
					if (LiveValue>0)
					{
						if(ArcherTowerName=="ArcherTower" || ArcherTowerName=="WitchTower")
						{
							h = 0;
						}
						else if(myZY=="E" && ChareterName!="HERO") {
							h = -1;
						}
						else if(myZY=="S" && ChareterName!="HERO") {
							h = 1;
						}
						
						StartCoroutine(catchemeny());
					}
					else
					{
						h = 4;
						gameObject.layer =0;
						gameObject.collider.enabled = false;
						_CharecterStates = CharecterStates.Death;
						tag=string.Empty;
					}
				}
				else
				{
					//不检测碰撞
					iscatchemenywaiting=true;
					// Default when nothing is in range: after a random 0.2-0.6 s the unit walks
					// on, and one found dead here is switched to the death state.
					yield return new WaitForSeconds(Random.Range(0.2f,0.6f));
					iscatchemenywaiting=false;
					//攻击对象死亡
					if (LiveValue>0)
					{
						if(ArcherTowerName=="ArcherTower" || ArcherTowerName=="WitchTower")
						{
							h = 0;
						}
						else if(myZY=="E" && ChareterName!="HERO") {
							h = -1;
						}
						else if(myZY=="S" && ChareterName!="HERO") {
							h = 1;
						}

						
						StartCoroutine(catchemeny());
					}
					else
					{
						h = 4;
						gameObject.layer =0;
						gameObject.collider.enabled = false;
						_CharecterStates = CharecterStates.Death;
						tag=string.Empty;
					}
						
				}
			}
			else
			{
				// At zero health the unit moves to layer 0 and loses its collider, so no further
				// ray from either side finds it.
				h = 4;
				gameObject.layer =0;
				gameObject.collider.enabled = false;
				_CharecterStates = CharecterStates.Death;
						
				if(ChareterName!="HERO") {
					bloodValue.scale =Vector3.zero;
					bloodBar.gameObject.SetActive(false); //对象的血量
				}
			}
		}
		else if(GlobalVar.isSwin) {
			// After the battle, isSwin true means side S wins: S units play Victor (5) and E units
			// die (4), and the reverse when it is false.
			if(myZY=="S") {
				h = 5;
			}
			else {
				h = 4; // 死亡
			}
		}
		else{
			if(myZY=="S") {
				h = 4;
			}
			else {
				h = 5;
			}
		}
	}
	 
	
	//------------------------------------------------控制分支程序
	void archercatch() {
		// With a target in range it does nothing; otherwise a living unit walks (towers idle) and
		// starts a new search pass.
		if(Physics.Raycast(transform.position, raytas, AttackDistance, layerMask))
		{
		}
        else if(LiveValue>0)
		{
			// 向前走
			if(myZY=="E") {
				if(ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower")
				{
					h = -1;
				}
				else {
					h = 0;
				}
			}
			else{
				if(ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower")
				{
					h = 1;
				}
				else {
					h = 0;
				}
			}
			StartCoroutine(catchemeny());
		}
	} 
	
	float delta;
	float x;
	
	/// <summary>
	/// Called from Update only while h is 1 or -1. When a wall-top unit's climb is active, y rises
	/// by 0.01 each frame until it reaches teporiginy, then snaps to it and clears teporiginy;
	/// 8.1754 climbing to 9.0 takes about 83 frames.
	/// </summary>
	void Move() {
		delta = Time.deltaTime;	
		x = speed * h * delta;
		
		if(teporiginy==0 || !Swangshangzou) {
			// x comes from speed*h*deltaTime, while y and z are taken from the fields rather than
			// from the transform.
			transform.position=new Vector3(transform.position.x + x, y, z);
		}
		else if (teporiginy!=0) {
			// teporiginy set to 0 ends the climb, so later calls take the plain path above.
			if(y>= teporiginy) {
				y=teporiginy;
				z=y*12;
				teporiginy=0;
				transform.position=new Vector3(transform.position.x + x, y, z);
			}
			else {
				y=y+0.01f;
				z=y*12; 
				transform.position=new Vector3(transform.position.x + x, y, z);
			}

		}
		
	}
	
	
	//---------------
	IEnumerator setSwangshangzoutrue() {
		// Lets the wall-top unit stand for 8 s before Move starts raising it.
		yield return new WaitForSeconds(8f);
		Swangshangzou=true;
	}
	
	/// <summary>
	/// Non-hero units give back their population cost, park their effect object and are destroyed
	/// after a random 1-3 s; the hero hands its death to GameManager.playHeroDeath instead.
	/// </summary>
	public IEnumerator doDeath () {
		if(ChareterName!="HERO") {
			if(GlobalVar.NowMode!=-1) {
				if(myZY=="S") {
					// Population cost is returned when the unit dies and never drops below 0.
					// Outside PvP only side S counts it; in PvP only the local side.
					GlobalVar.myRenkou=GlobalVar.myRenkou-Renkou;
					if(GlobalVar.myRenkou<0) {
						GlobalVar.myRenkou=0;
					}
				}
			}
			else if(GlobalVar.myZY==myZY){
				GlobalVar.myRenkou=GlobalVar.myRenkou-Renkou;
				if(GlobalVar.myRenkou<0) {
					GlobalVar.myRenkou=0;
				}	
			}
			// The effect object is moved far off screen rather than destroyed, the same way the
			// archers park their arrow.
			if(otherobject!=null) {
				//移出视线外
				otherobject.transform.position=new Vector3(transform.position.x+1000.189f, transform.position.y+1000.9033f, transform.position.z+0.008f);
			}
			// The random delay keeps units that die together from disappearing on the same frame.
			yield return new WaitForSeconds(Random.Range(1f, 3f));
			Destroy(gameObject);
		}
		else{
			GameManager.playHeroDeath(); 
		}
	}
	
	/// <summary>
	/// Waits 3 s after the hero falls, then instantiates the UI/TitWaveOver prefab.
	/// </summary>
	IEnumerator herodeath() {
		yield return new WaitForSeconds(3f);
        Instantiate(Resources.Load("UI/TitWaveOver"));
	}
	
	/// <summary>
	/// Spawns a blood splash 2 units above the unit while GlobalVar.BloodEffectCount is under a
	/// cap; outside PvP only side S units bleed, with a cap of 8, and in PvP every non-gate unit
	/// does, with a cap of 10.
	/// </summary>
	void showblood() {
		if(GlobalVar.NowMode!=-1) {
			
			if(myZY=="S" && ChareterName!="Gate") {
				// This method only raises the shared counter; the cap holds only as long as other
				// code lowers it.
				if(GlobalVar.BloodEffectCount<8 && DefenseValue!=9999) {
					GlobalVar.BloodEffectCount++;
					Instantiate(bloodeffect, new Vector3(transform.position.x, transform.position.y+2, transform.position.z - 0.1f), Quaternion.identity);
				}
			}
		}
		else{
			
			if(ChareterName!="Gate") {
				if(GlobalVar.BloodEffectCount<10 && DefenseValue!=9999) {
					GlobalVar.BloodEffectCount++;
					Instantiate(bloodeffect, new Vector3(transform.position.x, transform.position.y+2, transform.position.z - 0.1f), Quaternion.identity);
				}
			}
		}
	}
	
	/// <summary>
	/// bianfuable keeps a BianFu immune until its first retreat has finished; gateJT makes the
	/// gate's half-health warning fire once.
	/// </summary>
	bool bianfuable;
	bool gateJT;
	GameObject bianfuY;
	GameObject tepblood;
	
	/// <summary>
	/// Positive atc is damage, negative atc is healing, and 0 does nothing. Damage is atc times a
	/// random 0.9-1.1, less DefenseValue, and applies only when the result is above 0; 100 with a
	/// roll of 1.05 against 30 defence removes 75.
	/// </summary>
	public void beAttack(float atc) {
		if(GlobalVar.isable) {
			if(atc>0) {
				// A BianFu's first hit does no damage; the branch below makes it fly out and come
				// back instead.
				if(ChareterName!="BianFu" || bianfuable) {
					
					showblodbar(); //显示血条
					
					// The random spread is applied after the bar is shown but before defence is
					// subtracted, so it scales the whole hit.
					atc=atc*Random.Range(0.9f, 1.1f); //本身攻击力自浮动
					
					showblood();
					
					if(atc-DefenseValue>0)
					{
						
						if(GlobalVar.NowMode!=-1) {
							LiveValue=LiveValue-(atc-DefenseValue);
						}
						else {
							// In PvP only the owner's copy loses health and sends the new value;
							// here the other copy's LiveValue stays as it was.
							if(GlobalVar.myZY==myZY) {
								LiveValue=LiveValue-(atc-DefenseValue);
								PvP.sendMBeAttack(PvPNo,LiveValue);
							}
						}
						
						if(LiveValue<=0)
						{
							// PvP.sendMarmDeath is called on every death, in every mode, before
							// the local death handling.
							PvP.sendMarmDeath(PvPNo);
							
							OdoDeath(); //执行死亡动画过度
													
							if (GlobalVar.NowMode!=-1) {
								if(ChareterName!="HERO") {
									//血条消失
									bloodValue.scale =Vector3.zero;
									bloodBar.gameObject.SetActive(false); //对象的血量
								}
								else {			
									// The hero's death outside PvP plays the loss sound, fades the
									// music, ends the battle as a defeat and shows the end screen
									// after 3 s.
									if(GlobalVar.isable) {
										NGUITools.PlaySound(GameManager.lose);
										iTween.AudioTo(GlobalVar.bgMusic.gameObject, 0f, 1f, 1f);
										GlobalVar.isable=false;
										GlobalVar.isSwin=false;
									}
									heroblood.refreshBlood(0);
									GlobalVar.isable=false;
									GlobalVar.isSwin=false;
									StartCoroutine(herodeath());
								}
							}
							else {
								if(ChareterName!="HERO") {
									//血条消失
									bloodValue.scale =Vector3.zero;
									bloodBar.gameObject.SetActive(false); //对象的血量
								}
								else {			
									// In PvP only the owner reacts to its hero's death: a falling
									// S hero makes isSwin false and a falling E hero makes it
									// true, which is how catchemeny reads victory.
									if(GlobalVar.isable && GlobalVar.myZY==myZY) {
										PvP.sendMdeath("0");
										NGUITools.PlaySound(GameManager.lose);
										iTween.AudioTo(GlobalVar.bgMusic.gameObject, 0f, 1f, 1f);
										GlobalVar.isable=false;
										// isSwin describes side S, so the local player's loss
										// becomes a win for S when the local player is E.
										if(GlobalVar.myZY=="S") {
											GlobalVar.isSwin=false;
										}
										else{
											GlobalVar.isSwin=true;
										}
										heroblood.refreshBlood(0);
										StartCoroutine(herodeath());
									}
								}
							}
							
							if(ChareterName=="Gate") {
								if(GlobalVar.NowMode!=-1) {
									gate.gatebb();
								}
								else{
									if(GlobalVar.myZY==myZY) {
										gate.gatebb();
									}
								}
							}
						}
						else {
							
							
							if(!CanotBehit) {
								// Knockback chance is atc*0.2 out of baseLiveValue: a 105 hit on a
								// unit with 1000 health knocks it back about 2.1% of the time.
								if(Random.Range(0,baseLiveValue)<atc*0.2) {
									if(GlobalVar.NowMode!=-1) {
										doBehit(false);
									}
									else {
										if(myZY==GlobalVar.myZY) {
											doBehit(false);
										}
									}
								}
							}
							
							//城门警告
							if(ChareterName=="Gate" && !gateJT) {
								if(GlobalVar.NowMode!=-1) {
									if(LiveValue<baseLiveValue*0.5f && myZY=="E") {
										gateJT=true;
										GlobalVar.doJT();
									}
								}
								else {
									if(LiveValue<baseLiveValue*0.5f && myZY!=GlobalVar.myZY) {
										gateJT=true;
										GlobalVar.doJT();
									}
								}
							}
							
							
							if(GlobalVar.NowMode!=-1) {
								if(ChareterName!="HERO") {
									//血条改变
									bloodValue.scale =new Vector3(LiveValue/baseLiveValue*12, 1, 1);

									//震动
									if(ChareterName=="Gate") {
										StartCoroutine(gate.shack());
									}
								}
								else {
									//高光修改
									if(LiveValue<=GlobalVar.LeonidasLiveValue*0.4f) {
										if(Random.Range(0,2)==1) {
											tepblood=(GameObject)Instantiate(blood1);
											tepblood.transform.parent=UImainPanel.transform;
											tepblood.transform.localPosition=new Vector3(Random.Range(-157,135), Random.Range(-73,120),0);
										}
										else {
											tepblood=(GameObject)Instantiate(blood2);
											tepblood.transform.parent=UImainPanel.transform;
											tepblood.transform.localPosition=new Vector3(Random.Range(-157,135), Random.Range(-73,120),0);
										}
									}
									
									//血条改变
									heroblood.refreshBlood(LiveValue);
								}
							}
							else{
								if(GlobalVar.myZY==myZY) {
									if(ChareterName!="HERO") {
										//血条改变
										bloodValue.scale =new Vector3(LiveValue/baseLiveValue*12, 1, 1);

										//震动
										if(ChareterName=="Gate") {
											StartCoroutine(gate.shack());
										}
									}
									else {
										//高光修改
										if(LiveValue<=GlobalVar.LeonidasLiveValue*0.4f) {
											if(Random.Range(0,2)==1) {
												tepblood=(GameObject)Instantiate(blood1);
												tepblood.transform.parent=UImainPanel.transform;
												tepblood.transform.localPosition=new Vector3(Random.Range(-157,135), Random.Range(-73,120),0);
											}
											else {
												tepblood=(GameObject)Instantiate(blood2);
												tepblood.transform.parent=UImainPanel.transform;
												tepblood.transform.localPosition=new Vector3(Random.Range(-157,135), Random.Range(-73,120),0);
											}
										}
										
										//血条改变
										heroblood.refreshBlood(LiveValue);
									}
								}
							}
						}
					}
				}
				else {
					// The BianFu flies out: a bianfuY effect plays doOut, the unit jumps 500 units
					// right, and BianFuBack brings it back.
					if(!bianfuable) {
						//出场动画
						GameObject tepbf = (GameObject)Instantiate(bianfuY, new Vector3(transform.position.x-2, transform.position.y, transform.position.z-10), Quaternion.identity);
						BianFuY _bu=(BianFuY)tepbf.GetComponent("BianFuY");
						_bu.doOut();
						
						//回家
						transform.position=new Vector3(transform.position.x+500, transform.position.y, transform.position.z);
						// BianFuBack moves it 502 left, so the unit reappears 2 units left of
						// where it was hit.
						StartCoroutine(BianFuBack());
					}
				}
			}
			else if(atc<0) { //回血
				// Healing shows the bar as well and is clamped to the maximum: 800 of 1000 healed
				// by 300 gives 1000, not 1100.
				showblodbar();
				if(GlobalVar.NowMode!=-1) {
					// Subtracting a negative atc adds health.
					if(LiveValue-atc<baseLiveValue) {
						LiveValue=LiveValue-atc;
					}
					else {
						LiveValue=baseLiveValue;
					}
					if(ChareterName!="HERO") {
						//血条改变
						bloodValue.scale =new Vector3(LiveValue/baseLiveValue*12, 1, 1);

					}
					else {
 						//血条改变
						heroblood.refreshBlood (LiveValue);
					}
				}
				else{
					if(GlobalVar.myZY==myZY) {
						if(LiveValue-atc<baseLiveValue) {  //pvp
							LiveValue=LiveValue-atc;
						}
						else {
							LiveValue=baseLiveValue;
						}
						if(ChareterName!="HERO") {
							//血条改变
							bloodValue.scale =new Vector3(LiveValue/baseLiveValue*12, 1, 1);

						}
						else {
	 						//血条改变
							heroblood.refreshBlood (LiveValue);
						}
						PvP.sendMBeAttack(PvPNo,LiveValue);
					}
					else {
						// The copy not owned locally does not change its health and calls
						// PvP.getOlive with its key instead.
						PvP.getOlive(PvPNo); //能否治疗6
					}
				}

			}
		}
	}
	
	/// <summary>
	/// Death transition. The h!=4 test plays the death sound only once, outside PvP only for side S
	/// types and for E units, which also receive a "paochu" message; the method then hides the
	/// markers and takes the unit out of all rays.
	/// </summary>
	public void OdoDeath () {
		
		if(GlobalVar.NowMode!=-1) {
			// E units outside PvP share one GameManager sound picked by name, while S types each
			// have their own.
			if(myZY=="E" && h!=4) {
				StartCoroutine(GameManager.playEKDeath(ChareterName));
				SendMessage("paochu",SendMessageOptions.DontRequireReceiver);
			}
			else if(h!=4 && myZY=="S") {
				// 调用特殊处理部分，类似WT 类似h==4部分
				if(ChareterName=="Swordsman") {
					StartCoroutine(GameManager.playSwDeath());
				}
				else if(ChareterName=="Pikeman") {
					StartCoroutine(GameManager.playPkDeath());
				}
				else if(ChareterName=="Archer") {
					StartCoroutine(GameManager.playArDeath());
				}
				else if(ChareterName=="Armored_Swordsman") {
					StartCoroutine(GameManager.playAmSManDeath());
				}
				else if(ChareterName=="Warlock") {
					StartCoroutine(GameManager.playWarlockDeath());
				}
				else if(ChareterName=="Cavalry") {
					StartCoroutine(GameManager.playCaDeath());
				}
				else if(ChareterName=="Royal_Guards") {
					StartCoroutine(GameManager.playRGuardsDeath());
				}
				else if(ChareterName=="Royal_Knight") {
					StartCoroutine(GameManager.playRknightDeath());
				}
				else if(ChareterName=="Witch") {
					StartCoroutine(GameManager.playWitchDeath());
				}
			}
		}
		else {
			if(h!=4) {
				// 调用特殊处理部分，类似WT 类似h==4部分
				if(ChareterName=="Swordsman") {
					StartCoroutine(GameManager.playSwDeath());
				}
				else if(ChareterName=="Pikeman") {
					StartCoroutine(GameManager.playPkDeath());
				}
				else if(ChareterName=="Archer") {
					StartCoroutine(GameManager.playArDeath());
				}
				else if(ChareterName=="Armored_Swordsman") {
					StartCoroutine(GameManager.playAmSManDeath());
				}
				else if(ChareterName=="Warlock") {
					StartCoroutine(GameManager.playWarlockDeath());
				}
				else if(ChareterName=="Cavalry") {
					StartCoroutine(GameManager.playCaDeath());
				}
				else if(ChareterName=="Royal_Guards") {
					StartCoroutine(GameManager.playRGuardsDeath());
				}
				else if(ChareterName=="Royal_Knight") {
					StartCoroutine(GameManager.playRknightDeath());
				}
				else if(ChareterName=="Witch") {
					StartCoroutine(GameManager.playWitchDeath());
				}
			}
		}
		
		
		// Side markers are hidden, not destroyed, and only when they exist.
		if(YY!=null) YY.SetActive(false);
		if(YY1!=null) YY1.SetActive(false);
		
		// h 4 keeps Update in the Death state, and layer 0 with the collider disabled removes the
		// unit from every later raycast.
		h =4;
		gameObject.layer =0;
		gameObject.collider.enabled = false;
		_CharecterStates = CharecterStates.Death;
		
		
		//播放死亡动画
	}
	
	/// <summary>
	/// Overwrites health with the given value, floored at 0, and redraws the bar; unlike beAttack
	/// it applies no defence and no death handling.
	/// </summary>
	public void OdoBeattack (float valu) {
		if(valu>0) {
			LiveValue=valu;
		}
		else {
			LiveValue=0;
		}
		bloodValue.scale =new Vector3(LiveValue/baseLiveValue*12, 1, 1); //血条改变
		//震动
		if(ChareterName=="Gate") {
			StartCoroutine(gate.shack());
		}
	}
	
	/// <summary>
	/// Knockback: h 6 shows Behit while iTween slides the unit 1.5 units (1.8 when isd is true)
	/// away from its facing over 1 s, then calls Behitdone; E units move right, all others left.
	/// </summary>
	public void doBehit(bool isd) {
		
		h=6;

		//y值修改  x值 传入值根据阵营确定是减少还是增加
		if(myZY=="E") {
			
			// The slide changes only x, so Move's y and z are not disturbed.
			if(isd) {
				iTween.MoveTo(gameObject, iTween.Hash("x", (transform.position.x+1.8f), "time", 1, "onComplete", "Behitdone"));
			}
			else {
				iTween.MoveTo(gameObject, iTween.Hash("x", (transform.position.x+1.5f), "time", 1, "onComplete", "Behitdone"));
			}
			
			//播放被击音效
			if(ChareterName=="KuLouA") {
				GameManager.playKuLouABehit();
			}
			else if(ChareterName=="KuLouB") {
				GameManager.playKuLouBBehit();
			}
			else if(ChareterName=="KuLouH" || ChareterName=="KuLouI") {
				GameManager.playKuLouHBehit();
			}
			else if(ChareterName=="KuLouC") {
				GameManager.playKuLouCBehit();
			}
			else if(ChareterName=="Swordsman") {
				GameManager.playSwBehit();
			}
			else if(ChareterName=="Pikeman") {
				GameManager.playPkBehit();
			}
			else if(ChareterName=="Archer") {
				GameManager.playArBehit();
			}
			else if(ChareterName=="Armored_Swordsman") {
				GameManager.playAmSwBehit();
			}
			else if(ChareterName=="Royal_Guards") {
				GameManager.playRGuardsBehit();
			}
			else if(ChareterName=="HERO") {
				GameManager.playHeroBehit();
			}
		}
		else {
			if(isd) {
				iTween.MoveTo(gameObject, iTween.Hash("x", (transform.position.x-1.8f), "time", 1, "onComplete", "Behitdone"));
			}
			else {
				iTween.MoveTo(gameObject, iTween.Hash("x", (transform.position.x-1.5f), "time", 1, "onComplete", "Behitdone"));
			}
			
			//播放被击音效
			if(ChareterName=="Swordsman") {
				GameManager.playSwBehit();
			}
			else if(ChareterName=="Pikeman") {
				GameManager.playPkBehit();
			}
			else if(ChareterName=="Archer") {
				GameManager.playArBehit();
			}
			else if(ChareterName=="Armored_Swordsman") {
				GameManager.playAmSwBehit();
			}
			else if(ChareterName=="Royal_Guards") {
				GameManager.playRGuardsBehit();
			}
			else if(ChareterName=="HERO") {
				GameManager.playHeroBehit();
			}
		}
		
		_CharecterStates = CharecterStates.Behit;
		
		
		//被击同步
		if(GlobalVar.NowMode==-1) {
			// Only the owner's copy reports the knockback to the other client.
			if(GlobalVar.myZY==myZY) {
				PvP.sendMBeHit(PvPNo);
			}
		}
	}
	
	
	/// <summary>
	/// Second half of the BianFu retreat: after 3 s it returns, plays the bianfuY doIn effect and
	/// becomes hittable through bianfuable.
	/// </summary>
	IEnumerator BianFuBack() {
		yield return new WaitForSeconds(3f);
		
		// 502 undoes the 500-unit jump and moves it 2 units further left.
		transform.position=new Vector3(transform.position.x-502, transform.position.y, transform.position.z);
		
		GameObject tepbf = (GameObject)Instantiate(bianfuY, new Vector3(transform.position.x-2, transform.position.y, transform.position.z-10), Quaternion.identity);
		BianFuY _bu=(BianFuY)tepbf.GetComponent("BianFuY");
		_bu.doIn();
		bianfuable=true;
	}


	/// <summary>
	/// Guards the countdown so that repeated hits keep one timer running instead of starting
	/// several.
	/// </summary>
	bool isshowbar=false;
	/// <summary>
	/// Ticks left before the bar hides; each hit resets it to 6, so the bar stays visible for about
	/// 6 s after the last hit.
	/// </summary>
	int bloodBarFlag=6; //超过这个时间再消失
	
	/// <summary>
	/// Shows the overhead bar for non-hero units; in PvP it also shows it for the other player's
	/// hero, while the local hero relies on heroblood.
	/// </summary>
	void showblodbar() {
		if(GlobalVar.NowMode!=-1) {
			if(ChareterName!="HERO") {
				bloodBarFlag=6;
				if(!isshowbar) {
					isshowbar=true;
					bloodBar.gameObject.SetActive(true);
					StartCoroutine(countdownBloodBar()); //显示血条
				}
			}
		}
		else{
			if(ChareterName!="HERO") {
				bloodBarFlag=6;
				if(!isshowbar) {
					isshowbar=true;
					bloodBar.gameObject.SetActive(true);
					StartCoroutine(countdownBloodBar()); //显示血条
				}
			}
			else{
				// The local hero is skipped because its health is shown on heroblood.
				if(GlobalVar.myZY!=myZY) {
					bloodBarFlag=6;
					if(!isshowbar) {
						isshowbar=true;
						bloodBar.gameObject.SetActive(true);
						StartCoroutine(countdownBloodBar()); //显示血条
					}
				}
			}
		}
	}

	/// <summary>
	/// Counts down one tick per second by starting a new copy of itself, and hides the bar once the
	/// count reaches 0; hits at 0 s and 3 s hide it at about 9 s.
	/// </summary>
	IEnumerator countdownBloodBar() {
		if(bloodBarFlag>0) {
			bloodBarFlag--;
			yield return new WaitForSeconds(1f);
			StartCoroutine(countdownBloodBar()); //显示血条
		}
		else{
			isshowbar=false;
			bloodBar.gameObject.SetActive(false);
		}
	}

	
	/// <summary>
	/// Called by iTween when the knockback slide ends.
	/// </summary>
	void Behitdone() {
		//到主城的话，被打死，而且主城的话往后面走
		if(!iscatchemenywaiting && LiveValue>0)
		{
			// h 0 moves Update out of Behit before the new search pass decides what to do.
			h=0;
			StartCoroutine(catchemeny());
		}
		
		//被击完成同步
		if(GlobalVar.NowMode==-1) {
			// In PvP the owner, its loop restarted above, sends its final x, so the opponent's
			// copy can match its position.
			if(GlobalVar.myZY==myZY) {
				PvP.sendMBedone(PvPNo,transform.position.x);
			}
		}
	}
	
	
	
	RaycastHit hitWarlock;
	CharecterBaseScript targtWarlock;
	/// <summary>
	/// Indexes into this pass's hits array of allies below maximum health; it is cleared at the
	/// start of every cast.
	/// </summary>
	ArrayList woundedIdx=new ArrayList();//技能对象队列
	float healX;
	
	/// <summary>
	/// Heal cast. It finds wounded allies like catchemeny, picks one at random, waits out the
	/// chant, and spawns otherobject as a ritual at that ally's x; the ritual's negative addValue
	/// heals through beAttack. In PvP only the owner's copy runs it.
	/// </summary>
	public IEnumerator WarlockAddBlood() {
		
		if(GlobalVar.isable) {
			// The copy not owned locally does nothing; its owner's client casts the heal.
			if(GlobalVar.NowMode==-1 && GlobalVar.myZY!=myZY) {
				// 没权限做这个事情
			}
			else{
				if(LiveValue>0) {
					if(GlobalVar.NowMode!=-1) {
						Warlocktep =new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
					}
					else{
						if(myZY=="S") {
							Warlocktep =new Vector3(transform.position.x-2,transform.position.y,transform.position.z);
						}
						else{
							Warlocktep =new Vector3(transform.position.x+2,transform.position.y,transform.position.z);
						}
					}

					woundedIdx.Clear(); //循环存储需要治疗的英雄集合 begin
					// Same scan as in catchemeny: own layer, starting 2 units behind, within
					// AttackDistance.
					RaycastHit[] hits=Physics.RaycastAll(Warlocktep, raytas, AttackDistance,MylayerMask);
					int i=0;
					
					for(int j=0;j<hits.Length;j++) {
						hitWarlock= hits[j];
						targtWarlock = (CharecterBaseScript)hitWarlock.collider.gameObject.GetComponent("CharecterBaseScript");
						if(targtWarlock.LiveValue<targtWarlock.baseLiveValue) {
							Debug.Log(targtWarlock.gameObject.name+"TvT"+targtWarlock.LiveValue+"FvF"+targtWarlock.baseLiveValue+"&"+targtWarlock.myZY);
							i++;
							woundedIdx.Add(j);
						}
					}
					// Nobody is wounded: the unit idles for 1 s and then goes back to searching.
					if(i==0) {
						h = 0;
						yield return new WaitForSeconds(1f);
						if(LiveValue>0) {
							if(GlobalVar.NowMode!=-1) {
								StartCoroutine(catchemeny());
							}
							else {
								if(GlobalVar.myZY==myZY) {
									StartCoroutine(catchemeny());
								}
							}

						}
					}
					else{//就在healX存储一个X 做兵种
						// Picks one wounded index at random; hits at 0, 1 and 2 with 0 and 2
						// wounded give woundedIdx [0, 2], and Random.Range(0, 2) chooses between
						// them.
						healX=hits[(int)woundedIdx[Random.Range(0, woundedIdx.Count)]].transform.position.x; //循环存储需要治疗的英雄集合 end
						if(GlobalVar.NowMode==-1 && GlobalVar.myZY==myZY) {
							// InvariantCulture writes the x with a '.' decimal point on any device
							// locale.
							PvP.sendMwarlockAdd(PvPNo,healX.ToString(CultureInfo.InvariantCulture));
						}
						// The chant lasts 1.2 s at the default Flurryincrease of 1.
						yield return new WaitForSeconds(0.6f+0.6f*Flurryincrease);
						//1-咏唱需要时间
						if(LiveValue>0) {
							GameObject ritualObj =(GameObject)Instantiate(otherobject, new Vector3(healX, 10.03826f, 20f), Quaternion.identity);
							heailngRitualScript ritual =(heailngRitualScript)ritualObj.GetComponent("heailngRitualScript");
							// Negative addValue is what makes the ritual heal when it is passed to
							// beAttack.
							ritual.addValue=AttackValue*(-1);
							if(GlobalVar.NowMode==-1) {
								if(myZY=="S") {
									ritual.isS=true;
								}
								else{
									ritual.isS=false;
								}
							}
//2-发起动作
							h=0;
						}

						// After the ritual the unit returns to the attack state, unless it died
						// while casting.
						yield return new WaitForSeconds(1f+1f*Flurryincrease);
						if(LiveValue>0) {
							h=3;
						}
					}
				}
				else{
					h = 4;
					gameObject.layer =0;
					gameObject.collider.enabled = false;
					_CharecterStates = CharecterStates.Death;
					bloodValue.scale =Vector3.zero;
					bloodBar.gameObject.SetActive(false); //对象的血量
				}
			}
		}
		else {
			// When the battle is no longer active, the search pass decides victory or death.
			StartCoroutine(catchemeny()); //没锁住层再进行下一轮循环
		}
	}
	
	
	/// <summary>
	/// Witch projectile attack: chant, cast effect, travel time, impact effect, then damage to the
	/// target found at the start, with idle and attack poses between the waits. In PvP it runs only
	/// on the client that does not own the witch.
	/// </summary>
	public IEnumerator WitchAttack() {
		
		if(GlobalVar.isable) {
			// The owner's copy does nothing here; its state comes from the other client.
			if(GlobalVar.NowMode==-1 && GlobalVar.myZY==myZY) {
				// 没权限做这个事情
			}
			else{
				if(LiveValue>0)
				{
					RaycastHit hit;
		    		if(Physics.Raycast(transform.position, raytas, out hit, AttackDistance, layerMask))//检测是否有攻击对象
					{
							CharecterBaseScript targthit = (CharecterBaseScript)hit.collider.gameObject.GetComponent("CharecterBaseScript");
							
							// The target is found before the chant, so it is the one hit even if
							// it moves or another unit comes closer.
							yield return new WaitForSeconds(0.3f+0.3f*Flurryincrease);//咏唱时间
	
							//做弹道攻击汇总
							float hitx =hit.transform.position.x;
							float hity =hit.transform.position.y;
							float hitz =hit.transform.position.z;
							
							if(GlobalVar.NowMode==-1) {
								if(GlobalVar.myZY!=myZY) {
									PvP.sendMwichattack(PvPNo,hitx.ToString(CultureInfo.InvariantCulture),hity.ToString(CultureInfo.InvariantCulture),hitz.ToString(CultureInfo.InvariantCulture));
								}
							}
							
							// GlobalVar.SdWitchHit keeps many witches from playing the sound at
							// once; soundFlag clears it again after 0.1 s.
							if(!GlobalVar.SdWitchHit)
							{
								GlobalVar.SdWitchHit=true;
								audio.Play();
								StartCoroutine(soundFlag("SdWitchHit", 0.1f));
							}
							
							
							// The witch tower skips the hand effect, and the offset follows side:
							// 1.2 units forward and 3.8 up.
							if(ArcherTowerName!="WitchTower") {
								
								if(myZY=="S") {
									Instantiate(otherobject_Add, new Vector3(transform.position.x+1.2f, transform.position.y+3.8f, transform.position.z-0.2f), Quaternion.identity);
								}
								else{
									Instantiate(otherobject_Add, new Vector3(transform.position.x-1.2f, transform.position.y+3.8f, transform.position.z-0.2f), Quaternion.identity);
								}
							}
							
							yield return new WaitForSeconds(0.3f+0.3f*Flurryincrease);//弹道移动			
							
							// witchtepy between 2.5 and 3.2 places the impact effect 0.5 left to
							// 0.2 right of the target and 2.5-3.2 units above it.
							witchtepy=Random.Range(2.5f,3.2f);
							Instantiate(otherobject, new Vector3(hitx+(witchtepy-3), hity+witchtepy, hitz-0.5f), Quaternion.identity);
							
							// The null test also skips a target destroyed during the waits,
							// because a destroyed Unity object compares equal to null.
							if(targthit!=null) {
								targthit.beAttack(AttackValue);
							}
							
							if(LiveValue>0)
							{
								h = 0; //收尾动画
							}
							yield return new WaitForSeconds(0.5f+0.5f*Flurryincrease);
							
							if(LiveValue>0)
							{
								h=3;
							}
					}
					else {
						// No target: the unit idles and searches again after the wait below.
						h = 0;
					}
					
					// The search restarts on the same client that runs WitchAttack.
					yield return new WaitForSeconds(0.5f+0.5f*Flurryincrease);
					if(LiveValue>0)
					{
						if(GlobalVar.NowMode!=-1) {
							StartCoroutine(catchemeny());
						}
						else {
							if(GlobalVar.myZY!=myZY) {
								StartCoroutine(catchemeny());
							}
						}
						
						
					}					
					
				}
				else{
					h = 4;
					gameObject.layer =0;
					gameObject.collider.enabled = false;
					_CharecterStates = CharecterStates.Death;
					bloodValue.scale =Vector3.zero;
					bloodBar.gameObject.SetActive(false); //对象的血量
				}
			}
		}
		else {
			StartCoroutine(catchemeny()); //没锁住层再进行下一轮循环
		}
	}
	
	CharecterBaseScript targtarcher;
	
	/// <summary>
	/// Enemy archer shot: the arrow is set at a fixed offset to the unit's left, and after 0.3 s
	/// iTween flies it in 0.25 s to 1 unit above the target; KuLouarcherdone then deals the damage.
	/// With no target it walks and searches again.
	/// </summary>
	public IEnumerator KuLouarcherAttack() {
		
		if(GlobalVar.isable) {
			//射线检测
			if(LiveValue>0)
			{
				RaycastHit hit;
			    if(Physics.Raycast(transform.position, raytas, out hit, AttackDistance, layerMask))
				{
					// Fixed orientation for this archer's arrow, which always starts to the unit's
					// left.
					rotation.eulerAngles =new Vector3(2.764593e-07f, -180, 181.9518f);
					otherobject.transform.position=new Vector3(transform.position.x-0.7976556f, transform.position.y+1.922378f, transform.position.z-0.005f);
					otherobject.transform.rotation =rotation;//箭头初始化
	
					yield return new WaitForSeconds(0.3f);
					
					targtarcher = (CharecterBaseScript)hit.collider.gameObject.GetComponent("CharecterBaseScript");
					
					// The target's position is read when the flight starts, so the arrow aims
					// where the target is 0.3 s after the ray hit.
					iTween.MoveTo(otherobject, iTween.Hash(
						"x", hit.collider.transform.position.x, 
						"y", hit.collider.transform.position.y+1,  //取3中心 考虑下面成功失败点
						"z", hit.collider.transform.position.z-1, 
						"time", 0.25, 
						"EaseType", "easeInOutBounce", 
						"onComplete", "KuLouarcherdone", 
						"onCompleteTarget", gameObject
					));
					StartCoroutine(GameManager.playEArcher());
				}
				else if(LiveValue>0)
				{
					// 向前走
					if(myZY=="E") {
						h = -1;
					}
					else{
						h = 1;
					}
					StartCoroutine(catchemeny());
				}
			}
			else{
				h = 4;
				gameObject.layer =0;
				gameObject.collider.enabled = false;
				_CharecterStates = CharecterStates.Death;
				bloodValue.scale =Vector3.zero;
				bloodBar.gameObject.SetActive(false); //对象的血量
			}
		}
		else {
			StartCoroutine(catchemeny()); //没锁住层再进行下一轮循环
		}
	}
	
	/// <summary>
	/// Arrow impact: damages the stored target if it still exists and parks the arrow over 1000
	/// units away.
	/// </summary>
	void KuLouarcherdone() 
	{
		if(targtarcher!=null)
			targtarcher.beAttack(AttackValue);
		otherobject.transform.position=new Vector3(transform.position.x+1000.189f, transform.position.y+1000.9033f, transform.position.z+0.008f);
	}	
	
	/// <summary>
	/// Player archer shot, shaped like KuLouarcherAttack, but in PvP it uses local coordinates so
	/// the arrow follows the mirrored parent, and it checks again after the draw time that the
	/// battle is still on.
	/// </summary>
	public IEnumerator archerAttack() {
		
		if(GlobalVar.isable) {
			//射线检测
			if(LiveValue>0)
			{
				RaycastHit hit;
			    if(Physics.Raycast(transform.position, raytas, out hit, AttackDistance, layerMask))
				{
					// Outside PvP the arrow starts at world coordinates tilted 30 degrees; the PvP
					// branch uses the same numbers as local values.
					if(GlobalVar.NowMode!=-1) {
						rotation.eulerAngles =new Vector3(0,0, 30);
						otherobject.transform.position=new Vector3(transform.position.x+1.543311f, transform.position.y+2.390533f, transform.position.z+0.001f);
						otherobject.transform.rotation =rotation;//箭头初始化
					}
					else {
						// The local rotation is reset before the new tilt is applied, so a
						// previous flight's rotation is not carried over.
						otherobject.transform.localRotation=Quaternion.identity;
						if(myZY=="S") {
							rotation.eulerAngles =new Vector3(0,0, 30);
							otherobject.transform.localPosition=new Vector3(1.543311f, 2.390533f, 0.001f);
							otherobject.transform.localRotation =rotation;//箭头初始化
						}
						else{
							rotation.eulerAngles =new Vector3(0,0, 30);
							otherobject.transform.localPosition=new Vector3(1.543311f, 2.390533f, -0.001f);
							otherobject.transform.localRotation =rotation;//箭头初始化
						}
					}
	
					yield return new WaitForSeconds(0.3f);
					
					// When the battle ended during the 0.3 s draw, the arrow is parked instead of
					// fired.
					if(GlobalVar.isable) {
						targtarcher = (CharecterBaseScript)hit.collider.gameObject.GetComponent("CharecterBaseScript");
						
						iTween.MoveTo(otherobject, iTween.Hash(
							"x", hit.collider.transform.position.x, 
							"y", hit.collider.transform.position.y+1,  //取3中心 考虑下面成功失败点
							"z", hit.collider.transform.position.z, 
							"time", 0.25, 
							"EaseType", "easeInOutBounce", 
							"onComplete", "archerdone", 
							"onCompleteTarget", gameObject
						));
						if(GlobalVar.NowMode!=-1) {
							iTween.RotateTo(otherobject, iTween.Hash(
								"z", -15.44809f, 
								"time", 0.25, 
								"EaseType", "easeOutQuad" 
							));
						}
						else {
							// The arc ends at z -15.45 for S; for E in PvP it ends at 80.45,
							// because the parent is mirrored.
							if(myZY=="S") {
								iTween.RotateTo(otherobject, iTween.Hash(
									"z", -15.44809f, 
									"time", 0.25, 
									"EaseType", "easeOutQuad" 
								));
							}
							else{
								iTween.RotateTo(otherobject, iTween.Hash(
									"z", 80.44809f, 
									"time", 0.25, 
									"EaseType", "easeOutQuad" 
								));							
							}

						}

						// Only the Archer type plays this sound, throttled through
						// GlobalVar.SdArcherHit in the same way as the witch's.
						if(ChareterName=="Archer" && !GlobalVar.SdArcherHit)
						{
							GlobalVar.SdArcherHit=true;
							audio.Play();
							StartCoroutine(soundFlag("SdArcherHit", 0.1f));
						}
					}
					else {
						otherobject.transform.localPosition=new Vector3(1000.189f, 1000.9033f, 0.008f);
					}
				}
				else if(LiveValue>0)
				{
					// 向前走
					if(myZY=="E") {
						if(ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower")
						{
							h = -1;
						}
						else {
							h = 0;
						}
					}
					else{
						if(ArcherTowerName!="ArcherTower" && ArcherTowerName!="WitchTower")
						{
							h = 1;
						}
						else {
							h = 0;
						}
					}
					StartCoroutine(catchemeny());
				}
			}	
			else{
				h = 4;
				gameObject.layer =0;
				gameObject.collider.enabled = false;
				_CharecterStates = CharecterStates.Death;
				bloodValue.scale =Vector3.zero;
				bloodBar.gameObject.SetActive(false); //对象的血量
			}
		}
		else {
			StartCoroutine(catchemeny()); //没锁住层再进行下一轮循环
		}
	}
	
	/// <summary>
	/// Arrow impact for archerAttack: damage to the stored target if it still exists, then the
	/// arrow is parked far away with its rotation reset.
	/// </summary>
	void archerdone() {
		if(targtarcher!=null)
			targtarcher.beAttack(AttackValue);
		
		//退回
		if(GlobalVar.NowMode!=-1) {
			otherobject.transform.localPosition=new Vector3(1000.189f, 1000.9033f, 0.008f);
			otherobject.transform.localRotation=Quaternion.identity;
		}
		else {
			otherobject.transform.localPosition=new Vector3(1000.189f, 1000.9033f, 0.008f);
			otherobject.transform.localRotation=Quaternion.identity;
		}
	}
	
	Vector3 Warlocktep;
	float witchtepy;
	/// <summary>
	/// Filled from MagicManager.WildAttack when the object is created, and read again at each wild
	/// attack.
	/// </summary>
	int mag1Attack=MagicManager.WildAttack.attackValue;
	
	/// <summary>
	/// flg 1 flashes heroDf1 for 0.05 s. Any other value places heroDf0 in front of the hero,
	/// slides it 3 units over 0.12 s (left for E in PvP, right otherwise), and then hides it.
	/// </summary>
	IEnumerator showDf(int flg) {
		if(flg==1) {
			heroDf1.SetActive(true);
			yield return new WaitForSeconds(0.05f);
			heroDf1.SetActive(false);
		}
		else {
			heroDf0.SetActive(true);
			// The position is reset on every call so that repeated flashes start from the same
			// spot.
			heroDf0.transform.localPosition=new Vector3(1f, 2.2f, -20f);
			if(GlobalVar.NowMode==-1 && myZY=="E") {
				iTween.MoveTo(heroDf0, new Vector3(heroDf0.transform.position.x-3, heroDf0.transform.position.y, heroDf0.transform.position.z), 0.12f);
			}
			else{
				iTween.MoveTo(heroDf0, new Vector3(heroDf0.transform.position.x+3, heroDf0.transform.position.y, heroDf0.transform.position.z), 0.12f);
			}
			yield return new WaitForSeconds(0.12f);
			heroDf0.SetActive(false);
		}
		
	}
	
	CharecterBaseScript targtAttack;
	
	/// <summary>
	/// Melee hit: every enemy collider on the ray within AttackDistance takes the full AttackValue,
	/// not just the nearest, followed by a per-type sound; at zero health the unit switches to
	/// death instead.
	/// </summary>
	public void Attack() {
		if(LiveValue>0)
		{
			// RaycastAll returns every hit along the ray, so one swing can damage a whole line of
			// units.
			RaycastHit[] hits1=Physics.RaycastAll(transform.position, raytas, AttackDistance, layerMask);
			int i=0;
			
			for(int j=0;j<hits1.Length;j++) {
				targtAttack = (CharecterBaseScript)hits1[j].collider.gameObject.GetComponent("CharecterBaseScript");
				targtAttack.beAttack(AttackValue);
			}
			
			// The hero's first attack clip pairs with heroDf0 and hit sound 1 and its other clips
			// with heroDf1 and sound 2, each played at a random volume of 0.6-0.9.
			if(ChareterName=="HERO")
			{
				if(nowAttcknum==1)
				{
					StartCoroutine(showDf(0));
					audio.PlayOneShot(GlobalVar.Sdherohit1c,Random.Range(0.6f, 0.9f));

				
				}
				else
				{
					StartCoroutine(showDf(1));
					audio.PlayOneShot(GlobalVar.Sdherohit2c,Random.Range(0.6f, 0.9f));
				}
			}
			else if(ChareterName=="Swordsman") {
				StartCoroutine(GameManager.SdSwordsmanHitc());
			}
			else if(ChareterName=="Pikeman") {
				StartCoroutine(GameManager.SdPikemanHitc());
			}
			else if(ChareterName=="Cavalry") {
				StartCoroutine(GameManager.SdCaHitc());
			}
			else if(ChareterName=="Armored_Swordsman") {
				StartCoroutine(GameManager.SdAmSmanHitc());
			}
			else if(ChareterName=="Royal_Guards") {
				StartCoroutine(GameManager.SdRGuardsHitc());
			}
			else if(ChareterName=="Royal_Knight") {
				StartCoroutine(GameManager.SdRKnightHitc());
			}
			else if(ChareterName=="KuLouA") {
				if(inStansName=="KuLouA0") {
					StartCoroutine(GameManager.playkulouAhit1());
				}
				else{
					StartCoroutine(GameManager.playkulouA1hit1());
				}
			}
			else if(ChareterName=="QiShi") {
				StartCoroutine(GameManager.playkulouA1hit1());
			}
			else if(ChareterName=="KuLouB") {
				// The instance name chooses the sound: "KuLouB0" or "KuLouB3" give the first,
				// "KuLouB1" or "KuLouB4" the second, and any other name the third.
				if(inStansName=="KuLouB3" || inStansName=="KuLouB0") {
					StartCoroutine(GameManager.playkulouB1hit1());
				}
				else if(inStansName=="KuLouB4" || inStansName=="KuLouB1") {
					StartCoroutine(GameManager.playkulouB2hit1());
				}
				else{
					StartCoroutine(GameManager.playkulouB3hit1());
				} 
			}
			else if(ChareterName=="KuLouC") {
				StartCoroutine(GameManager.playkulouChit(inStansName));
			}
			else if(ChareterName=="KuLouI") {
				StartCoroutine(GameManager.playkulouIhit(inStansName));
			}
			else if(ChareterName=="KuLouH") {
				StartCoroutine(GameManager.playEKulouDAttack());
			}
			else if(ChareterName=="GuaiWu") {
				StartCoroutine(GameManager.playguaiwuhit());
			}
			else if(ChareterName=="BianFu") {
				NGUITools.PlaySound(GameManager.BianFuAttack);
			}
			
			// With i at 0 the hero drops to idle unless its wild attack is running, and a new
			// search pass starts.
			if(i==0) {
				if(ChareterName=="HERO" && !GlobalVar.isdoWildAttack)
				{
					h = 0;
				}
				StartCoroutine(catchemeny());
			}
			else {
				if(_CharecterStates==CharecterStates.Attack)
				{
					ra=Random.Range(1, AttackCount+1);
					if(nowAttcknum!=ra) 
					{
						if(ChareterName=="HERO" && GlobalVar.isdoWildAttack) {
							//大招状态下不进行攻击动画整合
						}
						else {
							nowAttcknum=ra;
							animation.CrossFade(ChareterName+_CharecterStates.ToString()+(ra-1));
						}
					}
				}
			}
		}
		else{
			h = 4;
			gameObject.layer =0;
			gameObject.collider.enabled = false;
			_CharecterStates = CharecterStates.Death;
			
			if(ChareterName!="HERO") {
				bloodValue.scale =Vector3.zero;
				bloodBar.gameObject.SetActive(false); //对象的血量
			}
		}
	}
	
	
	/// <summary>
	/// Clears the named global sound flag after delay, which lets that sound play again.
	/// </summary>
	public IEnumerator soundFlag(string flagName, float delay) {
		yield return new WaitForSeconds(delay);
		if(flagName=="SdSwordsmanHit")
		{
			GlobalVar.SdSwordsmanHit=false;
		}
		else if(flagName=="SdPikemanHit")
		{
			GlobalVar.SdPikemanHit=false;
		}
		else if(flagName=="SdCavalryHit")
		{
			GlobalVar.SdCavalryHit=false;
		}
		else if(flagName=="SdArmored_SwordsmanHit")
		{
			GlobalVar.SdArmored_SwordsmanHit=false;
		}
		else if(flagName=="SdRoyal_GuardsHit")
		{
			GlobalVar.SdRoyal_GuardsHit=false;
		}
		else if(flagName=="SdRoyal_KnightHit")
		{
			GlobalVar.SdRoyal_KnightHit=false;
		}
		else if(flagName=="SdArcherHit")
		{
			GlobalVar.SdArcherHit=false;
		}
		else if(flagName=="SdWitchHit")
		{
			GlobalVar.SdWitchHit=false;
		}
	}


	//---------------hero 大招
	CharecterBaseScript targtdoheromagc1_setp1;
	
	/// <summary>
	/// Hero wild attack. Every enemy within AttackDistance+2 takes mag1Attack, and a flash sprite
	/// shows for 0.06 s; the hero then idles and searches again. The owner's branches also clear
	/// isdoWildAttack and call heroscript.domag1, while the other player's copy takes its damage
	/// from PvP.OWildAttack.
	/// </summary>
	IEnumerator doheromagc1_setp1(){
		if(GlobalVar.NowMode!=-1) {
			GlobalVar.isdoWildAttack=false;
			heroscript.domag1();
			audio.PlayOneShot(GlobalVar.Sdmag1c);
			//要对那些东西进行伤害
			mag1Attack=MagicManager.WildAttack.attackValue;
			tk2dSprite tepheromagic1sprite=(tk2dSprite)Instantiate(heromagic1sprite, new Vector3(transform.position.x+2.570243f, transform.position.y+3.6f, 20), Quaternion.identity);

			// The ray is 2 units longer than a normal attack, and every collider on it is hit.
			RaycastHit[] hits=Physics.RaycastAll(transform.position, raytas, AttackDistance+2, layerMask);
			foreach(RaycastHit jj in hits) {
				targtdoheromagc1_setp1 = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
				targtdoheromagc1_setp1.beAttack(mag1Attack);
			}
			//震动幅度
			if(hits.Length>GlobalVar.JT_WTCount) {
				yield return new WaitForSeconds(0.03f);
				GlobalVar.JT_WTCount=hits.Length;
				GlobalVar.doJT();
				yield return new WaitForSeconds(0.03f);
			}
			else{
				yield return new WaitForSeconds(0.06f);
			}
			Destroy(tepheromagic1sprite.gameObject);
		}
		else if(GlobalVar.myZY==myZY) {
			// In PvP the owner's branch mirrors the flash for side E by placing it to the left and
			// flipping its x scale.
			GlobalVar.isdoWildAttack=false;
			heroscript.domag1();
			audio.PlayOneShot(GlobalVar.Sdmag1c);
			//要对那些东西进行伤害
			mag1Attack=MagicManager.WildAttack.attackValue;
			tk2dSprite tepheromagic1sprite;
			if(myZY=="S") {
				tepheromagic1sprite=(tk2dSprite)Instantiate(heromagic1sprite, new Vector3(transform.position.x+2.570243f, transform.position.y+3.6f, 20), Quaternion.identity);
			}
			else{
				tepheromagic1sprite=(tk2dSprite)Instantiate(heromagic1sprite, new Vector3(transform.position.x-2.570243f, transform.position.y+3.6f, 20), Quaternion.identity);
				tepheromagic1sprite.transform.localScale =new Vector3(-1,1,1);
			}

			RaycastHit[] hits=Physics.RaycastAll(transform.position, raytas, AttackDistance+2, layerMask);
			foreach(RaycastHit jj in hits) {
				targtdoheromagc1_setp1 = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
				targtdoheromagc1_setp1.beAttack(mag1Attack);
			}
			//震动幅度
			if(hits.Length>GlobalVar.JT_WTCount) {
				yield return new WaitForSeconds(0.03f);
				GlobalVar.JT_WTCount=hits.Length;
				GlobalVar.doJT();
				yield return new WaitForSeconds(0.03f);
			}
			else{
				yield return new WaitForSeconds(0.06f);
			}
			Destroy(tepheromagic1sprite.gameObject);
		}
		else{
			//要对那些东西进行伤害
			audio.PlayOneShot(GlobalVar.Sdmag1c);
			// The other player's damage value is cast to int, so the fraction is dropped.
			mag1Attack=(int)PvP.OWildAttack;
			tk2dSprite tepheromagic1sprite;
			if(myZY=="S") {
				tepheromagic1sprite=(tk2dSprite)Instantiate(heromagic1sprite, new Vector3(transform.position.x+2.570243f, transform.position.y+3.6f, 20), Quaternion.identity);
			}
			else{
				tepheromagic1sprite=(tk2dSprite)Instantiate(heromagic1sprite, new Vector3(transform.position.x-2.570243f, transform.position.y+3.6f, 20), Quaternion.identity);
				tepheromagic1sprite.transform.localScale =new Vector3(-1,1,1);
			}

			RaycastHit[] hits=Physics.RaycastAll(transform.position, raytas, AttackDistance+2, layerMask);
			foreach(RaycastHit jj in hits) {
				targtdoheromagc1_setp1 = (CharecterBaseScript)jj.collider.gameObject.GetComponent("CharecterBaseScript");
				targtdoheromagc1_setp1.beAttack(mag1Attack);
			}
			yield return new WaitForSeconds(0.06f);
			Destroy(tepheromagic1sprite.gameObject);
			
		}
		// Every branch ends by idling the hero and starting a search pass.
		h = 0;
		StartCoroutine(catchemeny());
	}
	
	
	
	/// <summary>
	/// Flurry buff: one multiplier speeds every animation state and the walk speed, and shortens
	/// the spell waits; with 1.5, walk speed 4 becomes 6 and Flurryincrease becomes 0.5. The other
	/// player's copy in PvP takes the multiplier from its level table.
	/// </summary>
	public void DoitmFlurry() {
		if(itmFlurryIco!=null) {
			itmFlurryIco.SetActive(true);
			float attackval=ItemManager.iFlurry.attackValue;//速度值
			if(GlobalVar.NowMode==-1 && GlobalVar.myZY!=myZY) {
				attackval=ItemManager.iFlurry.LevelAndGold[PvP.OFlurryLevel].Attack;//速度值
			}
			
			// Setting every AnimationState's speed also affects clips that are not playing.
			foreach (AnimationState state in animation) {
				state.speed = attackval; //动画播放速度变化
			}
	
			speed=speed*attackval; //移动速度变化
			
			// Flurryincrease is set to the multiplier minus 1; the end coroutine puts it back to
			// 1.
			Flurryincrease=attackval-1;//咏唱提高
			StartCoroutine(DoitmFlurrydone());
		}
	}
	/// <summary>
	/// After the buff time, animation speed goes back to 1, Flurryincrease to 1 and speed to
	/// basespeed; a second Flurry before then multiplies speed again, and the first timer still
	/// restores basespeed.
	/// </summary>
	IEnumerator DoitmFlurrydone() {
		if(GlobalVar.NowMode!=-1) {
			yield return new WaitForSeconds(ItemManager.iFlurry.stime);
		}
		else {
			if(GlobalVar.myZY!=myZY) {
				yield return new WaitForSeconds(ItemManager.iFlurry.LevelAndGold[PvP.OFlurryLevel].stime);
			}
			else {
				yield return new WaitForSeconds(ItemManager.iFlurry.stime);
			}

		}

		foreach (AnimationState state in animation) {
			state.speed = 1; //动画播放速度恢复
		}
		Flurryincrease=1;
		speed=basespeed; //移动速度变化
		
		itmFlurryIco.SetActive(false);
	}
	
	/// <summary>
	/// Multiplies AttackValue for the buff time; the other player's copy in PvP uses its level
	/// table for both the multiplier and the duration.
	/// </summary>
	public void DoitmSpartanSouls() {
		if(itmSpartanSoulsIco!=null) {
			if(GlobalVar.NowMode!=-1) {
				AttackValue=AttackValue*ItemManager.iSpartanSouls.attackValue; //攻击值
			}
			else {
				if(GlobalVar.myZY==myZY) {
					AttackValue=AttackValue*ItemManager.iSpartanSouls.attackValue; //攻击值
				}
				else{
					AttackValue=AttackValue*ItemManager.iSpartanSouls.LevelAndGold[PvP.OSpartanSoulsLevel].Attack; //攻击值
				}
			}
			itmSpartanSoulsIco.SetActive(true);
			StartCoroutine(DoitmSpartanSoulsdone());
		}
	}
	/// <summary>
	/// Ends the buff by restoring baseAttackValue, which also discards any other change made to
	/// AttackValue in the meantime.
	/// </summary>
	IEnumerator DoitmSpartanSoulsdone() {
		if(GlobalVar.NowMode!=-1) {
			yield return new WaitForSeconds(ItemManager.iSpartanSouls.stime);
		}
		else {
			if(GlobalVar.myZY!=myZY) {
				yield return new WaitForSeconds(ItemManager.iSpartanSouls.LevelAndGold[PvP.OSpartanSoulsLevel].stime);
			}
			else {
				yield return new WaitForSeconds(ItemManager.iSpartanSouls.stime);
			}
		}
		// baseAttackValue was recorded in Start, so E units get back their scaled attack.
		AttackValue=baseAttackValue; //攻击值
		itmSpartanSoulsIco.SetActive(false);
	}
	
	/// <summary>
	/// Ends the hero's special move by idling it and starting a new search pass.
	/// </summary>
	public void heroMagEnd() {
		h=0;
		StartCoroutine(catchemeny());
	}
	
	
	/// <summary>
	/// Plays one BianFu sound after a random 0-10 s; the delay also picks the clip,
	/// GameManager.BianFuGo1 below 5 s and BianFuGo2 otherwise.
	/// </summary>
	IEnumerator BianFuGo() {
		var teptime=Random.Range(0f,10f);
		yield return new WaitForSeconds(teptime);
		// The delay is drawn evenly from 0 to 10, so each clip is chosen about half the time.
		if(teptime<5) {
			NGUITools.PlaySound(GameManager.BianFuGo1);
		}
		else {
			NGUITools.PlaySound(GameManager.BianFuGo2);
		}
	}
}

/*
 * Runs a two-player Game Center match from matchmaking to the end of a battle by sending method
 * names and string payloads to the peer through
 * GameCenterMultiplayerBinding.sendMessageToAllPeers. After a match is found, initSide resends
 * this player's upgrade levels once a second. initSide_rev stores the opponent's levels in the
 * static O* fields and picks sides from the two random draws. loadstart loads the "pvp" scene once
 * both sides have confirmed, and the playready handshake then starts startgame on both devices.
 * During play, each static send method has a rev* handler that replays the opponent's hero moves,
 * units, spells, items and deaths, finding characters by string key in the shared ChatManage
 * dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using prime31;

/// <summary>
/// Static send methods reach the peer only through thisname, which Awake sets, so this component
/// has to be awake in the scene before any of them is called.
/// </summary>
public class PvP : MonoBehaviour {
	/// <summary>
	/// Unit prefabs that revOArm clones for the opponent, one for each unit type string it matches.
	/// </summary>
	public GameObject Pikeman;
	public GameObject Swordsman;
	public GameObject Acher;
	public GameObject Cavalry;
	public GameObject Armored_Swordsman;
	public GameObject Warlock;
	public GameObject Witch;
	public GameObject Royal_Guards;
	public GameObject Royal_Knight;
	
	/// <summary>
	/// otherobject is the effect revOwarlockAdd spawns; otherobject_Add and otherobject_witch are
	/// the two effects revOwichattack spawns, first at the caster and then at the target point.
	/// </summary>
	public GameObject otherobject;
	public GameObject otherobject_Add;
	public GameObject otherobject_witch;
	
	private static PvP _instance;
	/// <summary>
	/// Holds the game object name that Awake sets to the class name, "PvP". Every send passes it as
	/// the target object, so the peer's object with that name receives the named method.
	/// </summary>
	private static string thisname;
	
	private mainScript _mainscript;
	/// <summary>
	/// The opponent's hero. The hero, item, standby and spell handlers use it with no null check,
	/// so it must be set before any of those messages arrive.
	/// </summary>
	public static CharecterBaseScript HeroOther;
	public static HEROScript HeroOtherHeroScript;
	
	/// <summary>
	/// Set by initSide_rev to 0 for side "S" and 1000000 for side "E".
	/// </summary>
	public static int PvPNoNow;
	
	//初始化对手的数据
	public static float OLeonidasLiveValue;
	/// <summary>
	/// Hero stats here come from the Leonidas level in the opponent's data. The stats themselves
	/// are not sent.
	/// </summary>
	public static float OLeonidasDefenseValue;
	public static float OLeonidasAttackValue;
	/// <summary>
	/// OWildAttack through OBoulder are written only when the received level is above 0, so a level
	/// of 0 leaves whatever value an earlier match stored in these statics.
	/// </summary>
	public static float OCastleGate;
	public static float OWildAttack;
	public static float OMagicArrow;
	public static float OFierySouls;
	public static float OProtection;
	public static float OBoulder;
	/// <summary>
	/// Opponent unit levels. revOArm uses them as indices into ArmyManager LevelAndGold tables to
	/// set the stats of each cloned unit.
	/// </summary>
	public static int OSwordsmanL;
	public static int OArcherL;
	public static int OPikemanL;
	public static int OArmored_SwordsmanL;
	public static int OWarlockL;
	public static int OCavalryL;
	public static int OWitchL;
	public static int ORoyal_GuardsL;
	public static int ORoyal_KnightL;
	public static int OFlurryLevel;
	public static int OSpartanSoulsLevel;
	public static int OArcherTowerLever;
	public static int OWitchTowerLever;
    public buyitemsScript buyitem;
	public GameObject waitting;
	/// <summary>
	/// Keeps matchmakerFoundMatch and playerConnected from both starting the handshake; whichever
	/// fires first wins. returntobuy clears it so a new match can start.
	/// </summary>
	private bool ismaked=false;
	/// <summary>
	/// This player's draw, in the range 0.11 to 10.1. It goes out as field 0 of initSide and is
	/// compared with the opponent's draw to pick sides.
	/// </summary>
	private float initsuiji;
	/// <summary>
	/// Set by initready once the peer confirms it got our data. It ends the initSide resend loop.
	/// </summary>
	private bool isrev=false;
	//start game ready
	private bool Misready=false;
	/// <summary>
	/// Misready means the opponent's data has arrived, and Oisready means the opponent has received
	/// ours. loadstart loads the scene only when both are true.
	/// </summary>
	private bool Oisready=false;
	/// <summary>
	/// playreadyOdone ends the playready resend loop. isplayreadyO_callback makes the first
	/// playreadyO_callback the only one that starts the game. loadstart resets both.
	/// </summary>
	private bool playreadyOdone=false;
	private bool isplayreadyO_callback=false;
	
	private CharecterBaseScript targt;
	void Awake(){
		// Renaming the object to its class name lets the peer address it by a fixed name. thisname
		// keeps a static copy for the static send methods.
		this.gameObject.name= this.GetType().ToString();
		_instance = this;
		thisname=this.gameObject.name;
	}
	
	// Use this for initialization
	void Start () {
		// These six handlers are removed again in OnDisable, so a disabled object gets no
		// matchmaking callbacks.
		GameCenterMultiplayerManager.matchmakerFoundMatch += matchmakerFoundMatch;
		GameCenterMultiplayerManager.matchmakerCancelled += matchmakerCancelled;
		GameCenterMultiplayerManager.findMatchFailed += findMatchFailed;
		GameCenterMultiplayerManager.playerConnected += playerConnected;
		GameCenterMultiplayerManager.playerDisconnected += playerDisconnected;
		GameCenterMultiplayerManager.playerConnectionFailed += playerConnectionFailed;
		
		// Outside the "pvp" scene flag, the waiting overlay starts hidden. It is shown again when
		// a match is found.
		if(GlobalVar.turnSense!="pvp"){
			waitting.SetActive(false);	
		}
		
		// The draw is made before any match exists and is resent unchanged by every initSide pass.
		initsuiji=Random.Range(0.11f,10.1f);
	}
	
	void OnDisable() {
		GameCenterMultiplayerManager.matchmakerFoundMatch -= matchmakerFoundMatch;
		GameCenterMultiplayerManager.matchmakerCancelled -= matchmakerCancelled;
		GameCenterMultiplayerManager.findMatchFailed -= findMatchFailed;
		GameCenterMultiplayerManager.playerConnected -= playerConnected;
		GameCenterMultiplayerManager.playerDisconnected -= playerDisconnected;
		GameCenterMultiplayerManager.playerConnectionFailed -= playerConnectionFailed;
		
	}
	
	public static Dictionary<string,StandByPrefab> standbylist = new Dictionary<string, StandByPrefab>();
	public static Dictionary<string,CharecterBaseScript> ChatManage = new Dictionary<string, CharecterBaseScript>();
	
	/// <summary>
	/// A failed search sends the player back to the buy screen and drops any partial match.
	/// </summary>
	public void findMatchFailed(string error) {
		Debug.Log("findMatchFailed: " + error);
		returntobuy();
		GameCenterMultiplayerBinding.disconnectFromMatch();
	}
	public void matchmakerCancelled() {
		returntobuy();	
		GameCenterMultiplayerBinding.disconnectFromMatch();
	}
	/// <summary>
	/// Resets matchmaking state and brings the buy screen back. StopCoroutine with a string stops
	/// only coroutines started by the same string, which is how initSide and ischaoshi are started.
	/// </summary>
	public void returntobuy(){
		ismaked=false;
		StopCoroutine("initSide");
		StopCoroutine("ischaoshi");
		buyitem.zebg.turnAlpha(1,0,1);
        buyitem.doin();
		waitting.SetActive(false);
	}

	private void playerDisconnected(string playerId) {
		Debug.Log("playerDisconnected: " + playerId+"f"+Social.localUser.state);
		// Only acts while GlobalVar.isable is false and the scene flag is "upgrade". A disconnect
		// in any other state is only logged.
		if(!GlobalVar.isable){
		if(GlobalVar.turnSense=="upgrade"){
			returntobuy();
			GameCenterMultiplayerBinding.cancelProgrammaticMatchRequest();
		}
		
	
		}
	}
	public void playerConnectionFailed(string error) {
		
	}
	/// <summary>
	/// Does the same thing as playerConnected. The ismaked flag makes whichever event fires first
	/// start the handshake, the waiting overlay and the 38-second timeout.
	/// </summary>
	private void matchmakerFoundMatch( int playerId ) {
		Debug.Log("matchmakerFoundMatch: " + playerId);
		if(!ismaked){
			ismaked=true;
			StartCoroutine("initSide");
			StartCoroutine("ischaoshi");
			waitting.SetActive(true);
		}
	}	
	private void playerConnected(string playerId) {
		if(!ismaked){
			ismaked=true;
			StartCoroutine("initSide");
			StartCoroutine("ischaoshi");
			waitting.SetActive(true);
		}
	}
	IEnumerator ischaoshi(){
		// Gives up after 38 seconds. loadstart's StopAllCoroutines and returntobuy are the two
		// things here that stop this timer before it fires.
		yield return new WaitForSeconds(38f);
		GameCenterMultiplayerBinding.cancelProgrammaticMatchRequest();
		returntobuy();
	}
	
	IEnumerator initSide(){
		// Builds 21 '#'-separated fields whose order must match the indices in initSide_rev: 0
		// draw, 1 hero level, 2 gate value, 3 to 7 spell and boulder levels, 8 to 16 unit levels,
		// 17 and 18 tower levels, 19 and 20 item levels. Floats use the invariant culture so '.'
		// is always the decimal mark.
		string sendstring=initsuiji.ToString(CultureInfo.InvariantCulture)+"#"+GlobalVar.LeonidasLevel.ToString()+"#"+CastleManager.CastleGate.attackValue.ToString(CultureInfo.InvariantCulture)+"#"+
			GlobalVar.Mag_WildAttackLevel+"#"+GlobalVar.Mag_MagicArrowLevel+"#"+GlobalVar.Mag_FierySoulsLevel+"#"+GlobalVar.Mag_ProtectionLevel+"#"+GlobalVar.Itm_BoulderLevel+"#"+
			GlobalVar.Arm_Swordsman+"#"+GlobalVar.Arm_Archer+"#"+GlobalVar.Arm_Pikeman+"#"+GlobalVar.Arm_Armored_Swordsman+"#"+GlobalVar.Arm_Warlock+"#"+GlobalVar.Arm_Cavalry+"#"+
			GlobalVar.Arm_Witch+"#"+GlobalVar.Arm_Royal_Guards+"#"+GlobalVar.Arm_Royal_Knight+"#"+
			GlobalVar.ArcherTowerLever+"#"+GlobalVar.WitchTowerLever+"#"+
			GlobalVar.Itm_FlurryLevel+"#"+GlobalVar.Itm_SpartanSoulsLevel;
		// Resends every second until initready sets isrev. A new instance is started by name each
		// time so StopCoroutine("initSide") can still end it.
		if(!isrev){
			GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"initSide_rev",sendstring,false);
			yield return new WaitForSeconds(1f);
			StartCoroutine("initSide");
		}else{
			StopCoroutine("initSide");
		}
	}
	void initSide_rev(string cs){
		// Reads fields by fixed index, so a payload with fewer than 21 fields throws before
		// anything past the bad index is stored.
		string[] tat=cs.Split('#');
		//存储对手的数据
		int LeonidasLevel=int.Parse(tat[1]);
		Leonidas tmp=new Leonidas(LeonidasLevel);
		OLeonidasLiveValue=tmp.LeonidasLiveValue;
		OLeonidasDefenseValue=tmp.LeonidasDefenseValue;
		OLeonidasAttackValue=tmp.LeonidasAttackValue;
		
		int WildAttackLevel=int.Parse(tat[3]);
		if(WildAttackLevel>0){
			OWildAttack=MagicManager.WildAttack.LevelAndGold[WildAttackLevel].Attack;
		}
		int MagicArrowLevel=int.Parse(tat[4]);
		if(MagicArrowLevel>0){
			OMagicArrow=MagicManager.MagicArrow.LevelAndGold[MagicArrowLevel].Attack;
		}
		int FierySoulsLevel=int.Parse(tat[5]);
		if(FierySoulsLevel>0){
			OFierySouls=MagicManager.FierySouls.LevelAndGold[FierySoulsLevel].Attack;
		}
		int ProtectionLevel=int.Parse(tat[6]);
		if(ProtectionLevel>0){
			OProtection=MagicManager.Protection.LevelAndGold[ProtectionLevel].Attack;
		}
		int BoulderLevel=int.Parse(tat[7]);
		if(BoulderLevel>0){
			OBoulder=ItemManager.iBoulder.LevelAndGold[BoulderLevel].Attack;
		}
		
		OSwordsmanL=int.Parse(tat[8]);
		OArcherL=int.Parse(tat[9]);
		OPikemanL=int.Parse(tat[10]);
		OArmored_SwordsmanL=int.Parse(tat[11]);
		OWarlockL=int.Parse(tat[12]);
		OCavalryL=int.Parse(tat[13]);
		OWitchL=int.Parse(tat[14]);
		ORoyal_GuardsL=int.Parse(tat[15]);
		ORoyal_KnightL=int.Parse(tat[16]);
		
		OArcherTowerLever=int.Parse(tat[17]);
		OWitchTowerLever=int.Parse(tat[18]);
		
		OFlurryLevel=int.Parse(tat[19]);
		OSpartanSoulsLevel=int.Parse(tat[20]);
		
		OCastleGate=float.Parse(tat[2], CultureInfo.InvariantCulture);
		
		float otherDraw=float.Parse(tat[0], CultureInfo.InvariantCulture);
		// The larger draw takes side "S". For example, with our draw 3.2 and the peer's 7.5, we
		// become "S" with PvPNoNow 0, and the peer compares 3.2 against its own 7.5 and becomes
		// "E".
		if(otherDraw>initsuiji){
			GlobalVar.myZY="S";
			PvPNoNow=0;
		}else{
			GlobalVar.myZY="E";
			PvPNoNow=1000000;
		}
		
		// On equal draws neither side is greater and both would take "E". So a new draw is made
		// and resent instead of confirming with initready.
		if(otherDraw==initsuiji){
			// An equal draw is drawn again and sent.
			initsuiji=Random.Range(0.11f,10.1f);
			StartCoroutine("initSide");
		}else{
			GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"initready",initsuiji.ToString(CultureInfo.InvariantCulture),false);
		}
		// loadstart is started on every arrival of this message and polls until initready has also
		// come in.
		Misready=true;
		
		StartCoroutine(loadstart());
		
	}
	/// <summary>
	/// The peer confirms it received our data. Stopping initSide here ends the once-a-second
	/// resend.
	/// </summary>
	void initready(){
		isrev=true;
		Oisready=true;
		StopCoroutine("initSide");
	}
	//Load Level
	IEnumerator loadstart(){
		// Polls every 0.2 seconds. When both ready flags are set, StopAllCoroutines also ends
		// initSide and the ischaoshi timeout before the "pvp" scene loads, so the timeout cannot
		// send the player back after loading.
		playreadyOdone=false;
		isplayreadyO_callback=false;
		if(Oisready&&Misready){
			StopAllCoroutines();
			GameManager.loadsense("pvp");
		}
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(loadstart());
	}
	
	public IEnumerator playready(){
		// Resends playready_callback about once a frame until the peer's reply sets
		// playreadyOdone. A lost message is therefore retried rather than left to stall the start.
		if(!playreadyOdone){
			GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"playready_callback",null,false);
			yield return new WaitForSeconds(0.00001f);
			StartCoroutine(playready());
		}
	}
	/// <summary>
	/// The peer answers the ping so the sender knows this side has loaded.
	/// </summary>
	void playready_callback(){
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"playreadyO_callback",null,false);
	}
	/// <summary>
	/// The first reply hides the overlay, stops the ping and tells the peer to start. This side
	/// then starts too, so both devices run startgame from one exchange.
	/// </summary>
	void playreadyO_callback(){
		if(!isplayreadyO_callback){
			waitting.SetActive(false);
			isplayreadyO_callback=true;
			playreadyOdone=true;
			GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"playreadyO_Strat",null,false);
			StartCoroutine(startgame());
		}
	}
	void playreadyO_Strat(){
		waitting.SetActive(false);
		StartCoroutine(startgame());
	}
	
	IEnumerator startgame(){
		// Registers both heroes and both gates under fixed keys in ChatManage, next to units keyed
		// by PvPNo, so every handler can reach them by string.
		_mainscript=(mainScript)GameObject.Find("Main Camera").GetComponent("mainScript");
		_mainscript.dogostart();
		ChatManage["Leonidas"]=(CharecterBaseScript)GameObject.Find("Leonidas").GetComponent("CharecterBaseScript");
		ChatManage["LeonidasE"]=(CharecterBaseScript)GameObject.Find("LeonidasE").GetComponent("CharecterBaseScript");
		ChatManage["EgateLive"]=(CharecterBaseScript)GameObject.Find("EgateLive").GetComponent("CharecterBaseScript");
		ChatManage["SgateLive"]=(CharecterBaseScript)GameObject.Find("SgateLive").GetComponent("CharecterBaseScript");
		yield return null;
	}

	//HERO:Go
	public static void sendMHero(string action){
		// Payload is "GO#h" to move with direction h, or "STOP#x" to stop at position x.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revHeroOther",action,false);
	}
	
	/// <summary>
	/// GO with h of 1 or -1 sets the x scale to match. Any other h, such as 0, turns the opponent
	/// hero to face this player's side and calls trycatchemeny. STOP tweens to x over 0.25 seconds,
	/// waits the same time, then sets h to 0 and faces it the same way.
	/// </summary>
	IEnumerator revHeroOther(string action){
		string[] rst=action.Split('#');
		if(rst[0]=="GO"){
			HeroOther.h=int.Parse(rst[1]);
			if(HeroOther.h==1){
				HeroOther.transform.localScale=new Vector3(1,1,1);
			}
			else if(HeroOther.h==-1){
				HeroOther.transform.localScale=new Vector3(-1,1,1);
			}else{
				if(GlobalVar.myZY=="S"){
					HeroOther.transform.localScale=new Vector3(-1,1,1);
				}else{
					HeroOther.transform.localScale=new Vector3(1,1,1);	
				}
				HeroOther.trycatchemeny();
			}
		}else if(rst[0]=="STOP"){
			iTween.MoveTo(HeroOther.gameObject, iTween.Hash("x", float.Parse(rst[1], CultureInfo.InvariantCulture), "time", 0.25f));
			yield return new WaitForSeconds(0.25f);
			HeroOther.h=0;
			if(GlobalVar.myZY=="S"){
					HeroOther.transform.localScale=new Vector3(-1,1,1);
				}else{
					HeroOther.transform.localScale=new Vector3(1,1,1);	
				}
			HeroOther.trycatchemeny();
		}
	}
	//Charecter:Death
	public static void sendMarmDeath(string chact){
		// The key sent must be in the peer's ChatManage. revOarmDeath looks it up directly, and a
		// missing key throws.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOarmDeath",chact,false);
	}
	void revOarmDeath(string ac){
		ChatManage[ac].OdoDeath();
	}
	//Charecter:LIVE
	public static void getOlive(string chact){
		// Starts a round trip. The peer reads its own LiveValue for this key in revOliveing and
		// sends back "key#value", and revOlivedone applies that value with OdoBeattack.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOliveing",chact,false);
	}
	void revOliveing(string ac){
		string hre=ac+"#"+ChatManage[ac].LiveValue.ToString(CultureInfo.InvariantCulture);
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOlivedone",hre,false);
	}
	
	
	void revOlivedone(string ac){
		string[] hre=ac.Split('#');
		ChatManage[hre[0]].OdoBeattack(float.Parse(hre[1], CultureInfo.InvariantCulture));
	}
	
	
	//Charecter:Attacked
	
	public static void sendMBeAttack(string chact,float livevl){
        // Payload is "BeATK#key#value", for example "BeATK#57#120.5". revOBeAttack skips the first
        // field and reads the key and value by index.
        string hre = "BeATK#"+chact + "#" + livevl.ToString(CultureInfo.InvariantCulture);
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOBeAttack",hre,false);
	}
	void revOBeAttack(string ac){
		string[] hre=ac.Split('#');
		ChatManage[hre[1]].OdoBeattack(float.Parse(hre[2], CultureInfo.InvariantCulture));
	}
	//Charecter:CloseHit
	public static void sendMBeHit(string chact){
		// The receiver calls doBehit(false) on the character with this key.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOBeHit",chact,false);
	}
	void revOBeHit(string ac){
		ChatManage[ac].doBehit(false);
	}
	//Charecter:BeATKDone
	
	public static void sendMBedone(string chact,float x){
        // Payload is "BeATKDone#key#x". The receiver tweens with time 0 so the character snaps to
        // x, then sets h to 0 and calls trycatchemeny.
        string hre = "BeATKDone#" + chact +"#"+ x.ToString(CultureInfo.InvariantCulture);
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOBedone",hre,false);
	}
	void revOBedone(string ac){
		string[] hre=ac.Split('#');
		iTween.MoveTo(ChatManage[hre[1]].gameObject, iTween.Hash("x", float.Parse(hre[2], CultureInfo.InvariantCulture), "time", 0));
		ChatManage[hre[1]].h=0;
		ChatManage[hre[1]].trycatchemeny();
	}
	//Magic:WildAttack
	public static void sendMwildAttack(){
		// Sends no payload. The receiver only sets the opponent hero's h to 20.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOMwildAttack",null,false);
	}
	void revOMwildAttack(string ac){
		HeroOther.h=20;
	}
	
	//warlock:stats
	public static void sendMwarlockstats(string pvpno,string h){
		// Payload is "key#h". On receipt a state of "3" is stored as 0, so "12#3" gives h 0 and
		// "12#2" gives h 2.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOwarlockstats",pvpno+"#"+h,false);
	}
	void revOwarlockstats(string ac){
		string[] rst=ac.Split('#');
		if(rst[1]!="3"){
			ChatManage[rst[0]].h=int.Parse(rst[1]);
		}else{
			ChatManage[rst[0]].h=0;
		}
	}
	
	//warlock:Add
	public static void sendMwarlockAdd(string pvpno,string x){
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOwarlockAdd",pvpno+"#"+x,false);
	}
	/// <summary>
	/// Skips a character whose h is 4. Otherwise it holds h at 3 for 1.2 seconds and checks again,
	/// so a caster that reaches 4 during the wait spawns nothing. The effect appears at the
	/// received x with fixed y and z, and addValue is 0.
	/// </summary>
	IEnumerator revOwarlockAdd(string ac){
		string[] rst=ac.Split('#');
		if(ChatManage[rst[0]].h!=4){
			ChatManage[rst[0]].h=3;
			yield return new WaitForSeconds(1.2f);
			if(ChatManage[rst[0]].h!=4){
				float healX=float.Parse(rst[1], CultureInfo.InvariantCulture);
				GameObject ritualObj=(GameObject)Instantiate(otherobject,new Vector3(healX,10.03826f,20.0f), Quaternion.identity);
				heailngRitualScript ritual=(heailngRitualScript)ritualObj.GetComponent("heailngRitualScript");
				ritual.addValue=0;
				if(HeroOther.myZY=="S"){
					ritual.isS=true;
				}else{
					ritual.isS=false;
				}
				ChatManage[rst[0]].h=0;
			}
		}
	}
	
	//warlock:Attack
	public static void sendMwichattack(string pvpno,string x,string y,string z){
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOwichattack",pvpno+"#"+x+"#"+y+"#"+z,false);
	}
	/// <summary>
	/// Payload is "key#x#y#z" for the hit point. The first effect sits 1.2 to the right of the
	/// caster for side "E" and 1.2 to the left otherwise. After 0.6 seconds, a random r from 2.5 to
	/// 3.2 places the second effect at x+(r-3), y+r; for example r=2.8 gives x-0.2 and y+2.8.
	/// </summary>
	IEnumerator revOwichattack(string ac){
		string[] rst=ac.Split('#');
		if(ChatManage[rst[0]].h!=4){
			ChatManage[rst[0]].h=3;
			float hitx=float.Parse(rst[1], CultureInfo.InvariantCulture);
			float hity=float.Parse(rst[2], CultureInfo.InvariantCulture);
			float hitz=float.Parse(rst[3], CultureInfo.InvariantCulture);
		
			float ox=ChatManage[rst[0]].transform.position.x;
			float oy=ChatManage[rst[0]].transform.position.y;
			float oz=ChatManage[rst[0]].transform.position.z;
		
			ChatManage[rst[0]].gameObject.audio.Play();
			StartCoroutine(ChatManage[rst[0]].soundFlag("SdWitchHit",0.1f));			
			if(HeroOther.myZY=="E"){
				Instantiate(otherobject_Add,new Vector3(ox+1.2f, oy+3.8f, oz-0.2f), Quaternion.identity);
			}else{
				Instantiate(otherobject_Add,new Vector3(ox-1.2f, oy+3.8f, oz-0.2f), Quaternion.identity);
			}
			yield return new WaitForSeconds(0.6f);
			float witchtepy=Random.Range(2.5f,3.2f);
			Instantiate(otherobject_witch,new Vector3(hitx+(witchtepy-3.0f), hity+witchtepy, hitz-0.5f), Quaternion.identity);
		
			// A caster that reached h 4 during the wait keeps that state instead of going back to
			// 0.
			if(ChatManage[rst[0]].h!=4){
				ChatManage[rst[0]].h=0;
			}
		}
	}
	//eMagic
	public static void sendMMag(MagicEnum tmag){
		// Sends the enum name as a string, and the receiver passes it to doOtherHeroMagic on the
		// opponent's hero script.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOMag",tmag.ToString(),false);
	}
	void revOMag(string ac){
		StartCoroutine(HeroOtherHeroScript.doOtherHeroMagic(ac));
	}
	//standbyCancel
	public static void sendMstanbycancel(string pvpno){
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOStandbycel",pvpno,false);
	}
	/// <summary>
	/// Destroys each object tagged "Standby" whose isS matches the opponent hero's side, then
	/// clears StandbyOFlag.
	/// </summary>
	void revOStandbycel(string ac){
		GameObject[] standbys=GameObject.FindGameObjectsWithTag("Standby");
		StandByPrefab tmpsbp;
		foreach(GameObject t in standbys){
			tmpsbp=(StandByPrefab)t.GetComponent("StandByPrefab");
			if(HeroOther.myZY=="S"&&tmpsbp.isS){
				Destroy(tmpsbp.gameObject);
			}else if(HeroOther.myZY=="E"&&!tmpsbp.isS){
				Destroy(tmpsbp.gameObject);
			}
		}
		GlobalVar.StandbyOFlag=false;
	}	
	//standby
	public static void sendMstandby(string pvpno,string x){
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOStandby",pvpno+"#"+x,false);
	}
	/// <summary>
	/// Sets the opponent hero's h to 21 and waits 0.1 seconds. It then spawns a muted standby at
	/// the received x with a fixed y, flagged for the hero's side and stored in standbylist under
	/// the key, replacing any earlier entry with that key.
	/// </summary>
	IEnumerator revOStandby(string ac){
		GameObject standbyPrefab=(GameObject)Resources.Load("item/StandByPrefab");
		
		string[] rst=ac.Split('#');
		float itx=float.Parse(rst[1], CultureInfo.InvariantCulture);
		HeroOther.h=21;
		yield return new WaitForSeconds(0.1f);
		if(HeroOther.myZY=="S"){
			GameObject dd=(GameObject)Instantiate(standbyPrefab, new Vector3(itx,8.282307f,0), Quaternion.identity);
			dd.gameObject.audio.mute=true;
			StandByPrefab repdd=(StandByPrefab)dd.GetComponent("StandByPrefab");
			repdd.isS=true;
			standbylist[rst[0]]=repdd;
		}else{
			GameObject dd=(GameObject)Instantiate(standbyPrefab,new Vector3(itx,8.282307f,0), Quaternion.identity);
			dd.gameObject.audio.mute=true;
			StandByPrefab repdd=(StandByPrefab)dd.GetComponent("StandByPrefab");
			repdd.isS=false;
			standbylist[rst[0]]=repdd;
		}
	}
	//UseItem
	public static void sendMItem(ItemEnum titm){
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOItm",titm.ToString(),false);
	}
	IEnumerator revOItm(string ac){
		// Only these three item names do anything. For each, the hero's h becomes 21 for 0.1
		// seconds before the effect spawns. The boulder starts at x -19 for side "S", or at x 71
		// flipped for "E". Flurry and Spartan Souls spawn at the hero's position.
		if(ac=="iBoulder"){
			HeroOther.h=21;
			yield return new WaitForSeconds(0.1f);
			GameObject boulderPrefab=(GameObject)Resources.Load("item/Boulder");
			if(HeroOther.myZY=="S"){
				GameObject dd=(GameObject)Instantiate(boulderPrefab, new Vector3(-19f,6.648936f,0), Quaternion.identity);
				Boulder tepdd=(Boulder)dd.GetComponent("Boulder");
				tepdd.isS=true;
			}else{
				GameObject dd=(GameObject)Instantiate(boulderPrefab, new Vector3(71f,6.648936f,0), Quaternion.identity);
				dd.transform.localScale=new Vector3(-1,1,1);
				Boulder tepdd=(Boulder)dd.GetComponent("Boulder");
				tepdd.isS=false;
			}
		}else if(ac=="iFlurry"){
			HeroOther.h=21;
			yield return new WaitForSeconds(0.1f);
			GameObject flurryPrefab=(GameObject)Resources.Load("item/pentagramRitual");
			if(HeroOther.myZY=="S"){
				GameObject dd=(GameObject)Instantiate(flurryPrefab, HeroOther.transform.position, Quaternion.identity);
				FurryScript tepdd=(FurryScript)dd.GetComponent("FurryScript");
				tepdd.isS=true;
			}else{
				GameObject dd=(GameObject)Instantiate(flurryPrefab, HeroOther.transform.position, Quaternion.identity);
				FurryScript tepdd=(FurryScript)dd.GetComponent("FurryScript");
				tepdd.isS=false;
			}
		}else if(ac=="iSpartanSouls"){
			HeroOther.h=21;
			yield return new WaitForSeconds(0.1f);
			GameObject soulsPrefab=(GameObject)Resources.Load("item/SpartanSouls");
			if(HeroOther.myZY=="S"){
				GameObject dd=(GameObject)Instantiate(soulsPrefab, HeroOther.transform.position, Quaternion.identity);
				SpartanSoulsScript tepdd=(SpartanSoulsScript)dd.GetComponent("SpartanSoulsScript");
				tepdd.isS=true;
			}else{
				GameObject dd=(GameObject)Instantiate(soulsPrefab, HeroOther.transform.position, Quaternion.identity);
				SpartanSoulsScript tepdd=(SpartanSoulsScript)dd.GetComponent("SpartanSoulsScript");
				tepdd.isS=false;
			}
			
		}
	}
	//Army
	public static void sendMArm(CharecterEnum tchar,string pvpno,string y){
		// Payload is "Type#key#y", where Type is the CharecterEnum name that revOArm matches.
		string hre=tchar.ToString()+"#"+pvpno+"#"+y;
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOArm",hre,false);
	}
	
	/// <summary>
	/// Clones the matching unit at x -16 for side "S", or at x 68 flipped with myZY "E". z is y*12,
	/// so a y of 2.5 gives (-16, 2.5, 30). Stats come from the opponent's level table, and the unit
	/// is stored in ChatManage under its key so later messages reach it. An unknown type spawns
	/// nothing.
	/// </summary>
	IEnumerator revOArm(string ac){
		string[] rst=ac.Split('#');
		string act=rst[0];
		string pvpno=rst[1];
		float y=float.Parse(rst[2], CultureInfo.InvariantCulture);
		
		Debug.Log(ac+pvpno);
		if(act=="Swordsman"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Swordsman, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Attack;
				targt.LiveValue=ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Swordsman, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				
				targt.myZY="E";
				targt.AttackValue=ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Attack;
				targt.LiveValue=ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;	
			}
		}else if(act=="Archer"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Acher, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Archer.LevelAndGold[OArcherL].Attack;
				targt.LiveValue=ArmyManager.Archer.LevelAndGold[OArcherL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Acher, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt.AttackValue=ArmyManager.Archer.LevelAndGold[OArcherL].Attack;
				targt.LiveValue=ArmyManager.Archer.LevelAndGold[OArcherL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}
		}else if(act=="Pikeman"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Pikeman, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Pikeman.LevelAndGold[OPikemanL].Attack;
				targt.LiveValue=ArmyManager.Pikeman.LevelAndGold[OPikemanL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Pikeman, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				targt.AttackValue=ArmyManager.Pikeman.LevelAndGold[OPikemanL].Attack;
				targt.LiveValue=ArmyManager.Pikeman.LevelAndGold[OPikemanL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}
		}else if(act=="Armored_Swordsman"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Armored_Swordsman, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Attack;
				targt.LiveValue=ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Armored_Swordsman, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				targt.AttackValue=ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Attack;
				targt.LiveValue=ArmyManager.Armored_Swordsman.LevelAndGold[OArmored_SwordsmanL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}	
		}else if(act=="Warlock"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Warlock, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Warlock.LevelAndGold[OWarlockL].Attack;
				targt.LiveValue=ArmyManager.Warlock.LevelAndGold[OWarlockL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Warlock, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt.AttackValue=ArmyManager.Warlock.LevelAndGold[OWarlockL].Attack;
				targt.LiveValue=ArmyManager.Warlock.LevelAndGold[OWarlockL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;	
			}
		}else if(act=="Cavalry"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Cavalry, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Cavalry.LevelAndGold[OCavalryL].Attack;
				targt.LiveValue=ArmyManager.Cavalry.LevelAndGold[OCavalryL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Cavalry, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);//reverse
				targt.AttackValue=ArmyManager.Cavalry.LevelAndGold[OCavalryL].Attack;
				targt.LiveValue=ArmyManager.Cavalry.LevelAndGold[OCavalryL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}
		}else if(act=="Witch"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Witch, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Witch.LevelAndGold[OWitchL].Attack;
				targt.LiveValue=ArmyManager.Witch.LevelAndGold[OWitchL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Witch, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt.AttackValue=ArmyManager.Witch.LevelAndGold[OWitchL].Attack;
				targt.LiveValue=ArmyManager.Witch.LevelAndGold[OWitchL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}
		}else if(act=="Royal_Guards"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Royal_Guards, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Attack;
				targt.LiveValue=ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Royal_Guards, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt.AttackValue=ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Attack;
				targt.LiveValue=ArmyManager.Royal_Guards.LevelAndGold[ORoyal_GuardsL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}
		}else if(act=="Royal_Knight"){
			if(HeroOther.myZY=="S"){
				GameObject tmp_Sw=(GameObject)Instantiate(Royal_Knight, new Vector3((-16f), (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.AttackValue=ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Attack;
				targt.LiveValue=ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}else{
				GameObject tmp_Sw=(GameObject)Instantiate(Royal_Knight, new Vector3(68f, (y), (y)*12),Quaternion.identity);
				targt=(CharecterBaseScript)tmp_Sw.GetComponent("CharecterBaseScript");
				targt.myZY="E";
				tmp_Sw.transform.localScale=new Vector3(tmp_Sw.transform.localScale.x*(-1),tmp_Sw.transform.localScale.y,tmp_Sw.transform.localScale.z);
				targt.AttackValue=ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Attack;
				targt.LiveValue=ArmyManager.Royal_Knight.LevelAndGold[ORoyal_KnightL].Live;
				targt.PvPNo=pvpno;
				ChatManage[targt.PvPNo]=targt;
			}
		}
		Debug.Log("Oarm:"+pvpno+y.ToString()+act+"$"+ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Attack.ToString()+"%"+ArmyManager.Swordsman.LevelAndGold[OSwordsmanL].Live.ToString());
		yield return null;
	}
	//death
	public static void sendMdeath(string ac){
		// The payload "1" tells the receiver the gate was destroyed. Any other value is an
		// ordinary loss.
		GameCenterMultiplayerBinding.sendMessageToAllPeers(thisname,"revOdeath",ac,false);
	}
	/// <summary>
	/// The receiver stops play, sets isDesGate for "1", and sets isSwin to whether this player is
	/// side "S". The result screen appears after 3 seconds.
	/// </summary>
	IEnumerator revOdeath(string ac){//lose
		GlobalVar.isable=false;
		if(ac=="1"){
			GlobalVar.isDesGate=true;
		}
		if(GlobalVar.myZY=="S"){
			GlobalVar.isSwin=true;
		}else{
			GlobalVar.isSwin=false;
		}
		yield return new WaitForSeconds(3f);
		Instantiate(Resources.Load("UI/TitWaveOver"));
	}
	public static void pvpreportpvpwintimes(){//win
		// Both counters are reported as leaderboard scores, and reportok sends the derived rate on
		// success.
		GlobalVar.pvpwintimes++;
		
		Social.ReportScore((long)GlobalVar.pvpwintimes,"grp.pvpwin",reportok);
	}
	
	public static void pvpreportpvptimes(){
		GlobalVar.pvptimes++;
		Social.ReportScore((long)GlobalVar.pvptimes,"grp.pvptimes",reportok);
	}
	static void reportok(bool success){
		if(success){
			if(GlobalVar.pvptimes>0&&GlobalVar.pvpwintimes>0){
				// The win rate is scaled by 10000 and cut to a whole number. For example, 3 wins
				// in 8 matches gives 0.375 × 10000 = 3750. Nothing is reported while either count
				// is 0.
				GlobalVar.pvpshenglv=(float)GlobalVar.pvpwintimes/(float)GlobalVar.pvptimes*10000;
				Social.ReportScore((long)GlobalVar.pvpshenglv,"grp.percentage",null);
			}
		}
	}
	/////////////////////GameCenter
	public static void ProcessAuthentication1( bool success ){
			// On success this marks Game Center as available, reports the completion count and
			// requests this player's "grp.pvpwin" scores.
			if( success ){
				GlobalVar.isgamecenter=true;
				Social.ReportScore((long)GlobalVar.completed,"grp.ComplishTimes",new System.Action<bool>((bool successv) => {
				}));
				GameCenterBinding.retrieveScoresForPlayerId(Social.localUser.id,"grp.pvpwin");
			}
	}
	
	//enemy heart link emeny 0
	public static int heartflag;
	
	void revOheart(string ac){
		heartflag=0;
	}
	

	
}

/*
 * Drives the battle camera and the scene start-up. Awake turns the start and end markers into
 * world-space left and right camera limits, and Start resets per-battle GlobalVar state, sizes the
 * camera and spawns the wave prefab for NowMode. Outside PvP, Start runs gostart; in PvP the scene
 * stays near-frozen until gostart runs, which dogostart can start. gostart fades in music and the
 * loading screen and, in PvP, starts the once-a-second pvpheart loop that ends the match once
 * PvP.heartflag passes 15. LateUpdate keeps the camera trailing the hero within the limits.
 */
using UnityEngine;
using System.Collections;

public class mainScript : MonoBehaviour {
	//背景mainbg的左右极限位置 1136 1024 960
	public float maxarea1136=0; //左极限
	public float maxarea1024=0;
	public float maxarea960=0;
	
	public float maxarea1136_add=0;//右极限
	public float maxarea1024_add=0;
	public float maxarea960_add=0;

	public float maxarea=0; //左极限
	public float maxarea_add=0;//右极限

	private Vector3 lastDirectionpostion; //主角在上一帧的位置 用于判断移动方向
	private Vector3 tps;//位置临时保存
	public GameObject thplay; //主角
	private Transform mytransform; //摄像机本身的位置信息

	public GameObject itemeare; //道具
	public GameObject leftAndFoot;
	public GameObject startobj;
	public GameObject endobj;
	private Vector3 leftLimitPos;
	private Vector3 rightLimitPos;

	public loading loading; //加载UI
	private int Screenwith; //分辨率宽度
	private float smoothTime = 0.08f; //移动相当位置时的缓冲时间
	private Vector3 yVelocity = Vector3.zero; //缓冲距离
	private string ip;
	public string pingHost="www.google.com"; //heartbeat ping host; runs and tests point it at this machine
	public string pingHostChinese="www.baidu.com";
	private float thplayxplus; //角色移动位置+2的位置正好是摄像机中央 用该变量来抵消x轴的位移
	private float lastDirectionpostionx; //lastDirectionpostion.x  此方法会减少取值次数 提高性能
	private float mytransformx;		     //mytransform.x
	int heartCount;
	/// <summary>
	/// Callback for a sign-in result: on success it opens a matchmaker for exactly two players.
	/// </summary>
	void ProcessAuthentication( bool success )
	{
		if( success ){
			string alias = GameCenterBinding.playerAlias();
			GameCenterMultiplayerBinding.showMatchmakerWithMinMaxPlayers(2,2);
		}
	}

	void Awake(){

		if(GlobalVar.myZY=="E" && GlobalVar.NowMode==-1){
			thplay=GameObject.Find("LeonidasE");
		}
		mytransform= transform;
		// The left limit is the camera's own screen point shifted by the start marker's screen x,
		// and the right limit is the end marker's screen x minus the camera's screen x; a camera
		// at screen x 480 with markers at 100 and 1500 gives 580 and 1020, which are mapped back
		// to world points.
		Vector3 startScreen=camera.WorldToScreenPoint(startobj.transform.position);
		Vector3 endScreen=camera.WorldToScreenPoint(endobj.transform.position);
		Debug.Log(endScreen);
		Vector3 leftScreen=camera.WorldToScreenPoint(mytransform.position);
		leftScreen=new Vector3(leftScreen.x+startScreen.x,leftScreen.y,leftScreen.z);

		Vector3 rightScreen=camera.WorldToScreenPoint(mytransform.position);
		rightScreen=new Vector3(endScreen.x-rightScreen.x,leftScreen.y,leftScreen.z);

		leftLimitPos=camera.ScreenToWorldPoint(leftScreen);
		rightLimitPos=camera.ScreenToWorldPoint(rightScreen);
		// The camera starts at the left limit at height 10 and z -20; Start later replaces the
		// height by device type.
		mytransform.position=leftLimitPos;
		tps=new Vector3(mytransform.position.x,transform.position.y,mytransform.position.z);
		tps.y=10f;
		tps.z=-20f;

		loading.gameObject.SetActive(true);

		GlobalVar.bgMusic.audio.Stop ();
		GlobalVar.bgMusic.audio.volume=1f;
	}
	
	// Use this for initialization
	IEnumerator Start () {
		//重置JT_MGCount;
		GlobalVar.resetJT ();
		// Non-pad screens use a smaller view and a slightly higher camera.
		if(!GlobalVar.forpad){
			camera.orthographicSize=6.5f;
			tps.y=10.4f;
		}else{
			camera.orthographicSize=7.8f;
			tps.y=9.6f;
		}
		mytransform.position=tps;
		GlobalVar.isable=true;
		GlobalVar.isDesGate=false;  
		GlobalVar.collectedGlod=0;
		GlobalVar.collectedGlodAll=0;
		GlobalVar.collectedGlodCash=0;  //使用现金取得的金币
		GlobalVar.myMagicValue=0;
		GlobalVar.myYinbi=0;
		GlobalVar.myRenkou=0;
		GlobalVar.isdoWildAttack=false; //初始化 是否已经申请过使用狂暴
		GlobalVar.StandbyFlag=false;
		Screenwith=Screen.width;
		Application.targetFrameRate=60;
		Screen.sleepTimeout=999999;

		lastDirectionpostion=tps;

		if(Screenwith<1000){
			maxarea=maxarea960;
			maxarea_add=maxarea960_add;
		}else if(Screenwith==1136){
			if(maxarea1136!=0){
				maxarea=maxarea1136;
			}else{
				maxarea=maxarea960;
			}
			
			if(maxarea1136_add!=0){
				maxarea_add=maxarea1136_add;
			}else{
				maxarea_add=maxarea960_add;
			}

		}else if(Screenwith==1024){
			maxarea=maxarea1024;
			maxarea_add=maxarea1024_add;
		}else{
			maxarea=maxarea1024;
			maxarea_add=maxarea1024_add-2;
		}
		// The final limits come from Awake's world limits, with one unit trimmed from the right.
		maxarea=leftLimitPos.x;
		maxarea_add=rightLimitPos.x-1;
		transform.position=new Vector3(maxarea,transform.position.y,transform.position.z);

		// In mode 0 the first two waves hide the item area, and wave 1 also hides leftAndFoot and
		// the Gate object.
		if(GlobalVar.NowMode==0){
			if(GlobalVar.nowWave==1){
				itemeare.SetActive(false);
				leftAndFoot.SetActive(false);
				GameObject.Find ("Gate").SetActive(false);

			}else if(GlobalVar.nowWave==2){
				itemeare.SetActive(false);
			}
		}
		if(GlobalVar.NowMode==1){
			Instantiate(Resources.Load ("Wave/wave1000"));
		}else if(GlobalVar.NowMode==2){
		Instantiate(Resources.Load ("Wave/wave1001"));
		}else if(GlobalVar.NowMode==3){
			Instantiate(Resources.Load ("Wave/wave1002"));
		}else if(GlobalVar.NowMode==0){
	
		Instantiate(Resources.Load ("Wave/wave"+GlobalVar.nowWave));
		}
		// PvP holds time at 0.00001 so the match barely advances until gostart sets it to 1; each
		// side records the other side's hero in PvP, and only side S starts the ready handshake.
		if(GlobalVar.NowMode==-1){
		Time.timeScale=0.00001f;
			if(GlobalVar.myZY=="S"){
				PvP.HeroOther=(CharecterBaseScript)GameObject.Find("LeonidasE").GetComponent("CharecterBaseScript");
				PvP.HeroOtherHeroScript=(HEROScript)GameObject.Find("LeonidasE").GetComponent("HEROScript");
				Debug.Log(GlobalVar.myZY+"start");
				PvP _pvp =(PvP)GameObject.Find("PvP").GetComponent("PvP");
				StartCoroutine(_pvp.playready());
			}else{
				PvP.HeroOther=(CharecterBaseScript)GameObject.Find("Leonidas").GetComponent("CharecterBaseScript");
				PvP.HeroOtherHeroScript=(HEROScript)GameObject.Find("Leonidas").GetComponent("HEROScript");
			}

		}else{
			StartCoroutine(gostart());
		}
		yield return null;
	}

	/// <summary>
	/// Pausing during a PvP match counts as this player leaving: it disconnects and gives the win
	/// to the other side, and only once, since isable is cleared.
	/// </summary>
	void OnApplicationPause() {
		if(GlobalVar.NowMode==-1){
			Time.timeScale=1;
			if(GlobalVar.isable){
				GameCenterMultiplayerBinding.disconnectFromMatch();
				if(GlobalVar.myZY=="S"){
					GlobalVar.isSwin=false;
					GlobalVar.isable=false;
				}else{
					GlobalVar.isSwin=true;
					GlobalVar.isable=false;
				}
				EtceteraBinding.showAlertWithTitleMessageAndButton("Network error!","You disconnected!", "Close");

				Instantiate(Resources.Load("UI/TitWaveOver"));
			}
		}
	}
	public void dogostart(){
		StartCoroutine(gostart());
	}
	// Sent by a closing UnlockedPanl with iscloseflag: on to GlobalVar.turnSense.
	void go(){
		loading.show(GlobalVar.turnSense);
	}
	/// <summary>
	/// Timeline: 3 s of intro sound, then battle music if enabled; 0.5 s later the loading screen
	/// fades, and 5 s after that the music is eased to 0.6 volume over 5 s.
	/// </summary>
	IEnumerator gostart(){
		Time.timeScale=1f;
		
		NGUITools.PlaySound(GlobalVar.bgMusic.hohoho);
		
		yield return new WaitForSeconds(3f);
		if(GlobalVar.ismuisc==1){
		GlobalVar.bgMusic.audio.volume=1f;
		GlobalVar.bgMusic.audio.clip=GlobalVar.bgMusic.battleMusic;
		GlobalVar.bgMusic.audio.loop=true;
		GlobalVar.bgMusic.audio.Play();
		}
		GlobalVar.YDandRKLeftVec=GameObject.Find("YDandRKLeft");
		yield return new WaitForSeconds(0.5f);
		loading.fadeto0();
		yield return new WaitForSeconds(5f);
		iTween.AudioTo(GlobalVar.bgMusic.gameObject,0.6f,1f,5f);

		if(GlobalVar.NowMode==-1){
			heartCount=0;
			PvP.heartflag=0;
			StartCoroutine(pvpheart());
			PvP.pvpreportpvptimes();
			string host;
			host=pingHost;
			if(GlobalVar.language==Language.Chinese){
				host=pingHostChinese;
			}
			// Resolves a public host once, off the main thread, so the heartbeat can ping it and
			// tell whether the local network itself is down. A failed lookup leaves an empty
			// address, which answers no ping, as a network that is down.
			System.Net.Dns.BeginGetHostAddresses(host, delegate(System.IAsyncResult r) {
				try { System.Net.IPAddress[] addrs = System.Net.Dns.EndGetHostAddresses(r); ip=addrs[0].ToString(); }
				catch (System.Exception) { ip=string.Empty; }
			}, null);
		}
	}
	/// <summary>
	/// Each call is one tick: it bumps both counters, waits 1 s, then either schedules the next
	/// tick and sends a heartbeat or, once PvP.heartflag exceeds 15, ends the match. Up to tick 50
	/// the local side is blamed outright; after that a ping to the resolved host decides.
	/// </summary>
	public IEnumerator pvpheart(){
		heartCount+=1;
		PvP.heartflag+=1;
#region iosclient
		yield return new WaitForSeconds(1f);
		if(PvP.heartflag>15){
			if(GlobalVar.isable){
				if(heartCount>50){
					Ping ping=new Ping(ip);
					yield return new WaitForSeconds(2f);
					Debug.Log(ping.isDone+"H"+ping.time+"F"+ping.ip);
					// A time under 5 ms, including the negative time of an unanswered ping, blames
					// this device; a slower answer blames the opponent.
					if(ping.time<5){
						if(GlobalVar.myZY=="S"){
							GlobalVar.isSwin=false;
							GlobalVar.isable=false;
						}else{
							GlobalVar.isSwin=true;
							GlobalVar.isable=false;
						}
						EtceteraBinding.showAlertWithTitleMessageAndButton("Network error!","You disconnected!", "Close");
					}else{
						if(GlobalVar.myZY=="S"){
							GlobalVar.isSwin=true;
							GlobalVar.isable=false;
						}else{
							GlobalVar.isSwin=false;
							GlobalVar.isable=false;
						}
						EtceteraBinding.showAlertWithTitleMessageAndButton("Network error!","Player disconnected!", "Close");
					}
					Instantiate(Resources.Load("UI/TitWaveOver"));
					ping.DestroyPing();
					GameCenterMultiplayerBinding.disconnectFromMatch();
				}else{
					if(GlobalVar.myZY=="S"){
						GlobalVar.isSwin=false;
						GlobalVar.isable=false;
					}else{
						GlobalVar.isSwin=true;
						GlobalVar.isable=false;
					}
					Instantiate(Resources.Load("UI/TitWaveOver"));
					EtceteraBinding.showAlertWithTitleMessageAndButton("Network error!","You disconnected!", "Close");
					GameCenterMultiplayerBinding.disconnectFromMatch();
				}

			}
		}else{
			// The next tick starts before the heartbeat is sent, and nothing more is scheduled
			// once isable is false.
			if(GlobalVar.isable){
				StartCoroutine(pvpheart());
				//发送心跳
				GameCenterMultiplayerBinding.sendMessageToAllPeers("PvP", "revOheart", null, false);
			}
		}
		#endregion
	}
	void LateUpdate () {
		//动态更新背景位置max和add以及摄像机位置最小化提高游戏性能特别在低端设备
		if(GlobalVar.NowMode==-1){
			if(GlobalVar.myZY=="S"){
				thplayxplus=thplay.transform.position.x+2; //获取角色位置+2
			}else{
				thplayxplus=thplay.transform.position.x-2; //获取角色位置-2
			}
		}else{

			thplayxplus=thplay.transform.position.x+2; //获取角色位置+2
		}

		lastDirectionpostionx=lastDirectionpostion.x;
		mytransformx=mytransform.position.x;
		// lastDirectionpostion.x holds the camera x from the last move, so the camera moves right
		// only while below maxarea_add and left only while above maxarea; a camera at 4 with
		// target 6 and right limit 10 moves, and SmoothDamp closes the gap over about 0.08 s.
		if(thplayxplus>lastDirectionpostionx && mytransformx<maxarea_add || thplayxplus<lastDirectionpostionx && mytransformx>maxarea){ //当前位置大于上一帧位置 往右 、当前位置小于上一帧位置 往左
			lastDirectionpostion.x=mytransformx;
			tps.x=thplayxplus;
			//使用动态的缓冲算法
			mytransform.position = Vector3.SmoothDamp(mytransform.position, tps, ref yVelocity, smoothTime);
		}

		if(Input.GetKeyDown(KeyCode.Escape)){
			//返回键退出游戏
			Application.Quit();
		}
	}
}

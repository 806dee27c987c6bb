/*
 * Acts as a single persistent game manager that keeps progress, gold, tips and story flags in
 * PlayerPrefs, opens UI panels from Resources prefabs under named canvas roots, and starts
 * purchases through PayManager. GetInstance creates it on first use. Start counts launches,
 * creates the ad and pay managers, keeps the object across scene loads, and starts a no-network
 * check timer unless 是否是审核包 is set. Level changes go through loadLevel or goHome into the
 * "loading" scene; loadOver then rebuilds the current level's help-page state and restarts the
 * repeating interstitial ad timer, which levelGameScene cancels. Other classes subscribe to gold,
 * tip-count and bought-page changes through the three delegate fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameManager : MonoBehaviour {
	public static string GameID="628";
	public static string ADConfigURL="http://203.0.113.10/ad_config/";
	/// <summary>
	/// Seconds between interstitial ads, passed to the timer as both the first delay and the repeat
	/// interval.
	/// </summary>
	public static int showADTimes=240;
	public static string MoreGameURL="http://203.0.113.10/android_google_1/";
	public static string updataURL="http://203.0.113.10/android_updata/";
	public static string updata_apkURL=string.Empty;

	public static bool 是否是审核包=false;
	public static bool isChinaAPP=true;
	/// <summary>
	/// Level currently being played, held in memory; the stored "curLevel" key is only brought in
	/// line with it by loadLevel.
	/// </summary>
	public static int cur_level=1;				
	/// <summary>
	/// Loading any level above this value marks the whole game as passed (see loadLevel).
	/// </summary>
	public static int Max_level=10;
	public static float sceneAnimTime=0.6f;
	public static int cur_scene = 1;
	public static string xiaoGame=string.Empty;
	public static bool showGoToGameBtn=true;
	public static string wantGoToSceneName=string.Empty;

	public static bool storeInitOk;
	public static bool isDbug;
	public static Transform xiaoGameTR;

	public static bool playVideo=false;
	/// <summary>
	/// Id of the repeating ad timer; 0 means no timer is active, which upDataADTime and
	/// levelGameScene check before cancelling.
	/// </summary>
	int TimerID=0;
	/// <summary>
	/// Id of the no-network timer; showNoNetPanel ignores callbacks that carry any other id.
	/// </summary>
	int NetTimeId=0;
	int showTime;
	int showUpdataCount;

	private static GameManager instance;

	public static GameObject helpPanelOBJ;//help12为大的帮助面板
	public static GameObject waitingPanel; 
	public static GameObject talkPanelOBJ; 

	public static GameObject SelePanelOBJ; 
	public static GameObject tipPanelOBJ; 
	public static GameObject NoNetPanelOBJ; 
	/// <summary>
	/// Instance field, unlike the static panel handles, so it is tracked per manager object.
	/// </summary>
	GameObject UpdataSJ=null; 
	public static GameObject messageShowObj;
	public static GameObject messageShowObj2;

	public delegate void GoldChangeCall();
	public GoldChangeCall goldChangeCall;

	public delegate void TipsCountChange();
	public TipsCountChange tipsCountChange;


	public delegate void BuyPageCountChange();
	public BuyPageCountChange buyPageCountChange;

	public delegate void talkOverCallback();


	/// <summary>
	/// Creates a new "GameManager" object with this component on the first call and returns the
	/// same instance afterwards.
	/// </summary>
	public static GameManager GetInstance()
	{
		if (instance == null)
		{
			GameObject gameobject = new GameObject();
			gameobject.name = "GameManager";
			instance = gameobject.AddComponent(typeof(GameManager)) as GameManager;
		}
		return instance;
	}

	/// <summary>
	/// page is 1-based and indexes hasOverPage at page-1, so setHaveOverPage must have run for the
	/// current level and page must be within 1..HelpMaxPage.
	/// </summary>
	public void changeCurPage(int page)
	{
		GetInstance().hasOverPage[page-1]=true;

		print("PageOpOver"+GameManager.cur_level+"_"+page);
		PlayerPrefs.SetInt("PageOpOver"+GameManager.cur_level+"_"+page,1);
	}

	public int HelpMaxPage;


	/// <summary>
	/// Maps levels 1 to 10 to their help page counts (level 7 gives 18). Any other level leaves
	/// HelpMaxPage at its previous value and returns that value.
	/// </summary>
	public int setHelpMaxPage(int level)
	{
		if (level==1) 
		{
			HelpMaxPage=7;
		}
		else if (level==2) 
		{
			HelpMaxPage=12;
		}
		else if (level==3) 
		{
			HelpMaxPage=8;
		}
		else if (level==4) 
		{
			HelpMaxPage=11;
		}
		else if (level==5) 
		{
			HelpMaxPage=9;
		}
		else if (level==6) 
		{
			HelpMaxPage=12;
		}
		else if (level==7) 
		{
			HelpMaxPage=18;
		}
		else if (level==8) 
		{
			HelpMaxPage=13;
		}
		else if (level==9) 
		{
			HelpMaxPage=12;
		}
		else if (level==10) 
		{
			HelpMaxPage=15;
		}
		return HelpMaxPage;
	}


	/// <summary>
	/// One entry per help page of cur_level, rebuilt by setHaveOverPage; an entry is true when that
	/// page's "PageOpOver" key is 1.
	/// </summary>
	public List<bool> hasOverPage;
	/// <summary>
	/// Holds the 1-based numbers of the help pages the player owns for cur_level, rebuilt by
	/// SetbuyPageCount.
	/// </summary>
	public List<int> buyPageCount;

	public static PayManager payManager=null;

	public void showFristPay()
	{
		// A "firstPay" value of anything other than 0 suppresses the panel.
		if (PlayerPrefs.GetInt("firstPay", 0) == 0) {

			PanelManager.GetInstance ().LoadOther ("Prefabs/public/FirstPayPanel",uiManager.instance.transform);
		}
	}
	/// <summary>
	/// Sizes the list from setHelpMaxPage, so a level of 2 yields 12 entries read from keys
	/// "PageOpOver2_1" to "PageOpOver2_12".
	/// </summary>
	public void setHaveOverPage()
	{
		setHelpMaxPage (cur_level);
		hasOverPage = new List<bool> ();
		for (int i = 0; i < HelpMaxPage; i++) 
		{
				if (PlayerPrefs.GetInt ("PageOpOver" + cur_level + "_" + (i+1), 0) == 1) {
					hasOverPage.Add (true);
				print (i);
				} else {
					hasOverPage.Add (false);
				}
		}
	}

	/// <summary>
	/// A page is owned if its own tip key is set, if it is page 1 and GetFristTips holds, or if
	/// either all-tips flag is set. For level 1 with no keys stored, the result is [1], because
	/// page 1 of level 1 is free by default.
	/// </summary>
	public void SetbuyPageCount()
	{
		setHelpMaxPage (cur_level);
		buyPageCount = new List<int> ();
		for (int i = 0; i < HelpMaxPage; i++) 
		{
			// Per-page key is "Tips<page>_<level>", with the page first. This is the reverse order
			// from "PageOpOver<level>_<page>". Page 1 is owned as GetFristTips has it (free in level 1).
			if ((PlayerPrefs.GetInt("Tips"+( i + 1) +"_" + cur_level, 0) == 1)||(i==0&&GetFristTips(cur_level))||GetInstance().GetAllTip_allGame()||GameManager.GetInstance().GetAllTips(cur_level))
				buyPageCount.Add (i+1);
		}

		print ("已经买的页数为---"+buyPageCount.Count);
		// Subscribers are notified only after the whole list is rebuilt.
		if (buyPageCountChange != null) {
			buyPageCountChange.Invoke ();
		}
	}

	public void AddEvent_gold(GoldChangeCall cb)
	{
		goldChangeCall+=cb;
	}
	public void DeleEvent_gold(GoldChangeCall cb)
	{
		goldChangeCall-=cb;
	}

	public void AddEvent_tip(TipsCountChange cb)
	{
		tipsCountChange+=cb;
	}
	public void DeleEvent_tip(TipsCountChange cb)
	{
		tipsCountChange-=cb;
	}

	public void AddEvent_buyPage(BuyPageCountChange cb)
	{
		buyPageCountChange+=cb;
	}
	public void DeleEvent_buyPage(BuyPageCountChange cb)
	{
		buyPageCountChange-=cb;
	}

	public void showSDPanel()
	{
		PanelManager.GetInstance ().LoadOther ("Prefabs/public/ADPanel",GameObject.Find("Canvas_ui/Root").transform);
	}

	public void showVoicePanel()
	{
		PanelManager.GetInstance ().LoadOther ("Prefabs/public/voicePanel",GameObject.Find("Canvas_ui/Root").transform);
	}

	public void goPJPanel()
	{
		goToPJ ();
	}
	/// <summary>
	/// Timer callback: shows at most one no-network panel, and only while the device reports no
	/// reachability.
	/// </summary>
	void showNoNetPanel(int id, object obj)
	{
		if (id != NetTimeId)
		{
			return;
		}

		if (!IsConentNet())
		{
			if (NoNetPanelOBJ == null) {
				NoNetPanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/NoNetPanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
			}
		}

	}

	/// <summary>
	/// Sets cur_level to 122 and remembers the requested scene name before the "loading" scene
	/// starts.
	/// </summary>
	public void goHome(string sceneName=""){
		cur_level=122;
		wantGoToSceneName=sceneName;
		Application.LoadLevelAsync("loading");
	}

	public void showMessage(string tatil,string message,Action cb=null)
	{
		// A second call while a message box still exists is dropped, so its title, text and
		// callback are lost.
		if (messageShowObj == null) {
			messageShowObj = PanelManager.GetInstance ().LoadOther ("Prefabs/public/messageBox",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
			messageShowObj.GetComponent<messageShow>().showMessage(tatil,message,cb);
		}
	}

	public void showUnLockBox(int level)
	{
		if (messageShowObj2 == null) {
			messageShowObj2 = PanelManager.GetInstance ().LoadOther ("Prefabs/public/messageBoxPanel",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
			messageShowObj2.GetComponent<messageBox>().showBox(level);
		}
	} 

	/// <summary>
	/// Fetches a text file for GameID with a time-based query string, and takes the trimmed second
	/// line of the response as the update APK URL; on a request error it only logs.
	/// </summary>
	IEnumerator UploadConfig()
	{
		string random=DateTime.Now.ToString("yyyymmddhhmmss");
		WWW www=new WWW(updataURL+"/"+GameID+".txt?v="+random);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			print (www.error);
		}
		else
		{
			var lines=www.text.Split('\n');
			updata_apkURL=lines[1].Trim();
		}

	}

	/// <summary>
	/// Saves the result as "isInChina" (1 or 0) and opens the redirect panel only when checkInChina
	/// is true.
	/// </summary>
	void showChinaPanel(int id, object obj)
	{

		if (checkInChina()) 
		{
			PlayerPrefs.SetInt ("isInChina", 1);
			showInChina ();
		}
		else
		{
			PlayerPrefs.SetInt ("isInChina", 0);
		}
	}

	void showInChina()
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/gotoChina",GameObject.Find("Canvas_ui/Root").transform);
	}

	/// <summary>
	/// True only before "hasInit" has been set and when the system language is Chinese or
	/// ChineseSimplified.
	/// </summary>
	bool checkInChina()
	{
		if(PlayerPrefs.GetInt("hasInit",0)==0)
		{
			if (Application.systemLanguage==SystemLanguage.Chinese||Application.systemLanguage==SystemLanguage.ChineseSimplified)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only NotReachable counts as offline; carrier and local-network reachability both count as
	/// connected.
	/// </summary>
	bool IsConentNet()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else
		{
			return true;
		}

	}

	void Start () {
		MoreGameManager.GetInstance();
	
		// Launch counter; the rating prompt appears on exactly the third start, with goToPJ as its
		// callback.
		int cur=	PlayerPrefs.GetInt("startTimes",0);
		cur++;
		PlayerPrefs.SetInt("startTimes",cur);

		if (cur==3) {
			showMessage ("提示", "给个评价吧！", goToPJ);
		}

		GetInstance<ADManager>.Instance();
		payManager=GetInstance<PayManager>.Instance();
		Application.targetFrameRate = 30;
		// Keeps the manager, its timers and delegate subscribers alive across scene loads.
		DontDestroyOnLoad(gameObject);
		// When 是否是审核包 is set, the no-network timer is never started.
		if (是否是审核包) {
			return;
		}
		NetTimeId=timerManager.GetInstance().addTimer(2.0f,1.0f,showNoNetPanel);

	}

	void FixedUpdate()
	{
		// Inbound event queue is processed before the outbound one on each fixed step.
		GameTool.Event.processInEvents();
		GameTool.Event.processOutEvents();
	}



	/// <summary>
	/// True only when both "lookVedio" and "hasPJ" are 1.
	/// </summary>
	public static bool CanShowFirstTip()
	{
		int lookVedio=PlayerPrefs .GetInt ("lookVedio", 0);
		int hasPJ=PlayerPrefs .GetInt ("hasPJ", 0);

		if (lookVedio==1&&hasPJ==1) {
			return true;
		}
		return false;
	}
	/// <summary>
	/// Scene and scene-text keys are suffixed with the stored "curLevel" from GetCurLevel, not the
	/// static cur_level.
	/// </summary>
	public string GetCurSceneTX()
	{
		return PlayerPrefs.GetString("curSceneTX_"+GetCurLevel(),string.Empty);
	}
	public void SetCurSceneTX(string numb)
	{
		PlayerPrefs.SetString("curSceneTX_"+GetCurLevel(),(numb));
	}
	public int GetCurScene()
	{
		return PlayerPrefs.GetInt("curScene_"+GetCurLevel(),1);
	}
	public void SetCurScene(int numb)
	{
		PlayerPrefs.SetInt("curScene_"+GetCurLevel(),numb);
	}

	public int GetCurLevel()
	{
		return PlayerPrefs.GetInt("curLevel",1);
	}

	public void SetCurLevel(int level)
	{
		PlayerPrefs.SetInt("curLevel",level);
	}

	public int GetIsPassOver()
	{
		return PlayerPrefs.GetInt("IsPassOver",0);
	}

	public void SetIsPassOver()
	{
		PlayerPrefs.SetInt("IsPassOver",1);
	}

	public int GetIsPassOver_7()
	{
		return PlayerPrefs.GetInt("IsPassOver_7",0);
	}

	public void SetIsPassOver_7()
	{
		PlayerPrefs.SetInt("IsPassOver_7",1);
	}
	public void BuylevelUnlock()
	{
		if (seleLevelPanel.instance!=null) {
			
		seleLevelPanel.instance.Unlock ();
		}
		PanelManager.GetInstance ().closeWaiting ();
	}

	/// <summary>
	/// Unlocks the level after cur_level, not the one passed in, before loading the given level.
	/// </summary>
	public static void passLevel(int level)
	{
		UnlockLevel (cur_level + 1);
		GetInstance().loadLevel(level);
	}

	public static void passLevel_sly3(int level)
	{
		UnlockLevel (cur_level + 1);
		Application.LoadLevelAsync("Passloading");
	}

	/// <summary>
	/// For example, loading level 11 with Max_level 10 first sets "IsPassOver", then stores 11 as
	/// the current level.
	/// </summary>
	public void loadLevel(int level)
	{
		if (level > Max_level)
		{
			SetIsPassOver();
		}
		cur_level = level;
		SetCurLevel(cur_level);
		Application.LoadLevelAsync("loading");
	}

	/// <summary>
	/// Ignores callbacks from a cancelled or replaced timer, and shows an interstitial only while a
	/// game scene manager exists.
	/// </summary>
	void showNextAD(int id, object obj)
	{
		if (id != TimerID)
		{
			return;
		}
		if (gameSceneManager.instance==null) {

			return;
		}
		GetInstance<ADManager>.Instance().showInter();

	}

	/// <summary>
	/// Called once a level has loaded: rebuilds hasOverPage, then restarts the ad timer unless
	/// 是否是审核包 is set.
	/// </summary>
	public void loadOver()
	{
		setHaveOverPage();
		if (是否是审核包) {
			return;
		}
		upDataADTime();
	}
	public void upDataADTime()
	{
		// Any existing ad timer is cancelled first, so only one repeating ad timer is active.
		if (TimerID != 0)
		{
			timerManager.GetInstance().cancelTimer(TimerID);
		}
		TimerID=timerManager.GetInstance().addTimer(showADTimes, showADTimes, showNextAD);
	}

	public void levelGameScene()
	{
		if (TimerID != 0)
		{
			timerManager.GetInstance().cancelTimer(TimerID);
			TimerID = 0;
		}
	}
	IEnumerator requestNextAD()
	{
		yield return new WaitForSeconds(10);
	}

	/// <summary>
	/// Advances "curPassLevel" only by one step. With a stored value of 3, clearing level 4 stores
	/// 4, while clearing level 6 leaves 3.
	/// </summary>
	public void clear()
	{
		int last = PlayerPrefs.GetInt("curPassLevel", 0);
		if (last + 1 == cur_level)
		{
			PlayerPrefs.SetInt("curPassLevel", cur_level);
		}
	}
	public void heidAD()
	{

	}
	public void showHeidAD()
	{
	}
	public Sprite loadUISprite(string path)
	{
		return Resources.Load(path, typeof(Sprite)) as Sprite;
	}

	public Sprite loadUISpriteByCruLevel(string name)
	{
		return Resources.Load(cur_level + "/" + name, typeof(Sprite)) as Sprite;
	}

	public static bool GetPJState()
	{
		int v = PlayerPrefs.GetInt("hasPJ", 0);
		if (v == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The waiting panel closes itself after 30 seconds unless a purchase result closes it earlier.
	/// </summary>
	public static void BuyAD()
	{
		GetInstance().showWaiting(30);
		GameManager.payManager.Buyproduct("remove_ad");
	}
	public static void SetPJState()
	{
		PlayerPrefs.SetInt("hasPJ", 1);
	}

	public static int GetLevelState(int level)
	{
		return PlayerPrefs.GetInt("levelUnlock" + level, 0);
	}
	public static void UnlockLevel(int level)
	{
		PlayerPrefs.SetInt("levelUnlock" + level, 1);
	}

	/// <summary>
	/// Per-level flag for owning every tip of that level; GetAllTip_allGame checks the game-wide
	/// "allTip" flag instead.
	/// </summary>
	public bool GetAllTips(int level)
	{
		int hasGetTips = PlayerPrefs.GetInt("allTips"+level, 0);
		if (hasGetTips == 1)
		{
			return true;
		}
		return false;
	}

	public void RestoreAds()
	{
		PanelManager.GetInstance().closeWaiting();
		PlayerPrefs.SetInt("ads", 1);
		deleADS();
	}
	public void deleADS()
	{
		PanelManager.GetInstance().closeWaiting();
		if (uiManager.instance != null)
		{
			uiManager.instance.HeidADBG();
		}
	}

	/// <summary>
	/// Level 1 defaults to 1, so its first tip counts as owned unless "Tips1_1" has been stored as
	/// some other value; other levels default to 0.
	/// </summary>
	public bool GetFristTips(int level)
	{
		int hasGetTips=0;

		if (level == 1)
		{
			hasGetTips = PlayerPrefs.GetInt("Tips1_" + level, 1);
		}
		else
		{
			hasGetTips = PlayerPrefs.GetInt("Tips1_" + level, 0);
		}

		if (hasGetTips == 1)
		{
			return true;
		}
		return false;
	}
	public bool GetAllTip_allGame()
	{
		int hasGetTips = PlayerPrefs.GetInt("allTip", 0);
		if (hasGetTips == 1) {
			return true;
		}
		return false;
	}
	public bool GetLevelTips(int level,int page)
	{
		int hasGetTips = PlayerPrefs.GetInt("Tips" +page+ "_" + level, 0);
		if (hasGetTips == 1)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// 购买提示
	/// </summary>
	public void reqHelp12()
	{
		int cur = GameManager.cur_level;
		// Already owned through the level flag, the first-tip flag or the game-wide flag, so the
		// help panel is only opened, at most once.
		if (GetAllTips(cur) || GetFristTips(cur)||GetAllTip_allGame())
		{
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance ().LoadOther ("help/helpPanel",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
			}
			return;
		}

		// Costs 5 gold. With 7 gold, 2 are stored; addGold then notifies gold subscribers and
		// refreshes the gold label before the first tip is recorded as owned.
		if (getGoldCount() >= 5)
		{
			int curGold = getGoldCount() - 5;
			PlayerPrefs.SetInt("goldCount", curGold);
			addGold(curGold);

			PlayerPrefs.SetInt("Tips1_" + cur, 1);
			reqHelp();
		}
		else
		{
			// With fewer than 5 gold nothing is charged and the store panel opens.
			showStore();
			return;
		}
	}
	public void reqHelp()
	{
		if (helpPanelOBJ == null) {
			helpPanelOBJ = PanelManager.GetInstance ().LoadOther ("help/helpPanel",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
		}

	}


	/// <summary>
	/// 购买提示
	/// </summary>
	public void reqHelp11()
	{
		int cur = GameManager.cur_level;
		// Unlike reqHelp12, the game-wide all-tips flag is not checked here, and too little gold
		// leads to a direct purchase through buyHelp instead of the store.
		if (GetAllTips(cur) || GetFristTips(cur))
		{
			if (helpPanelOBJ == null) {
				helpPanelOBJ = PanelManager.GetInstance ().LoadOther ("help/helpPanel",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
			}
			return;
		}

		if (getGoldCount() >= 5)
		{
			int curGold = getGoldCount() - 5;
			PlayerPrefs.SetInt("goldCount", curGold);
			addGold(curGold);

			PlayerPrefs.SetInt("Tips1_" + cur, 1);
			reqHelp();
		}
		else
		{
			buyHelp();
			return;
		}
	}
	public void showStore()
	{
		GameObject obj =  PanelManager.GetInstance().LoadOther("Prefabs/public/storePanel",GameObject.Find("Canvas_ui/Root").transform) as GameObject;
	}

	public void BuyProduct(string productName)
	{
		GetInstance().showWaiting(30);
		GameManager.payManager.Buyproduct(productName);
	}

	public void buyHelp()
	{
		GetInstance().showWaiting(30);
		print (GetInstance ().GetCurLevel ());
		// The product is chosen from the stored "curLevel", not from the static cur_level.
		GameManager.payManager.Buyproduct(PayManager.GetProductName(GetInstance().GetCurLevel()));

	}

	public void buyAllHelp()
	{
		GetInstance().showWaiting(30);
		GameManager.payManager.Buyproduct("all_tips2");
	}
	/// <summary>
	/// Purchase failure path: closes both the PanelManager waiting view and this manager's own
	/// waiting panel.
	/// </summary>
	public void Failed()
	{
		GetInstance().closeWaiting();
		closeWaiting_();
	}

	public void Buyhelp()
	{
		GetInstance().closeWaiting();
		reqHelp();
	}

	#region 金钱购买
	public int getGoldCount()
	{
		return PlayerPrefs.GetInt("goldCount", 0);
	}
	/// <summary>
	/// Adds addCount to the stored gold, then notifies listeners and refreshes the home panel; a
	/// negative addCount subtracts.
	/// </summary>
	public void setGoldCount(int addCount)
	{
		int curCount = PlayerPrefs.GetInt("goldCount", 0);
		curCount = addCount + curCount;
		PlayerPrefs.SetInt("goldCount", curCount);
		addGold(getGoldCount()); 
		if(homePanel.instance!=null)
		{
			homePanel.instance.upDataGold();
		}
	}

	/// <summary>
	/// Defaults to 4 tips when nothing is stored.
	/// </summary>
	public int getTipsCount()
	{
		return PlayerPrefs.GetInt("TipsCount", 4);
	}
	public void ChangeTipsCount(int addCount)
	{
		int curCount = PlayerPrefs.GetInt("TipsCount", 4);
		curCount = addCount + curCount;
		PlayerPrefs.SetInt("TipsCount", curCount);

		if (tipsCountChange != null) {
			tipsCountChange.Invoke ();
		}
	}

	public void AddGold(int addCount)
	{
		int curCount = PlayerPrefs.GetInt("goldCount", 0);
		curCount = addCount + curCount;
		PlayerPrefs.SetInt("goldCount", curCount);
		addGold(getGoldCount());
		if(homePanel.instance!=null)
		{
			homePanel.instance.upDataGold();
		}
	}

	/// <summary>
	/// The gold argument is not read; the label text is taken from the stored "goldCount" instead.
	/// The in-game gold label is updated only while a game scene manager exists and cur_level is
	/// not 0.
	/// </summary>
	public void addGold(int gold)
	{
		if (goldChangeCall != null) {
			goldChangeCall.Invoke ();
		}
		if (cur_level != 0&&gameSceneManager.instance!=null)
		{
			GameObject.Find("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GetInstance().getGoldCount();
		}
		PanelManager.GetInstance().closeWaiting();
	}
	#endregion

	/// <summary>
	/// Reads "tipCount" with a default of 1, separate from the "TipsCount" counter that defaults to
	/// 4.
	/// </summary>
	public int getTipCount()
	{
		return PlayerPrefs.GetInt("tipCount", 1);
	}

	public void setTipCount(int addCount)
	{
		int curCount = PlayerPrefs.GetInt("tipCount", 1);
		curCount = addCount + curCount;
		PlayerPrefs.SetInt("tipCount", curCount);
	}
	public void AddTip(int addCount)
	{
		int curCount = PlayerPrefs.GetInt("tipCount", 1);
		curCount = addCount + curCount;
		PlayerPrefs.SetInt("tipCount", curCount);
	}

	public void closeWaiting()
	{
		PanelManager.GetInstance().closeWaiting();
		closeWaiting_();
	}
	/// <summary>
	/// 展示等待按钮
	/// </summary>
	public void showWaiting(int second)
	{
		// In the macOS editor no waiting panel is shown at all.
		if (Application.platform == RuntimePlatform.OSXEditor)
		{
			return;
		}
		// Any earlier waiting panel is destroyed first, so at most one exists.
		closeWaiting_();
		GameObject obj = Resources.Load("Prefabs/public/waiting")as GameObject;
		obj = GameObject.Instantiate(obj);
		// Outside a game scene and the level-select panel, the panel goes under "Canvas_scene";
		// otherwise it goes under "Canvas_ui/Root".
		if (gameSceneManager.instance == null&&seleLevelPanel.instance==null)
		{
			obj.transform.SetParent(GameObject.Find("Canvas_scene").transform, false);
		}
		else
		{
			obj.transform.SetParent(GameObject.Find("Canvas_ui/Root").transform, false);
		}
		obj.gameObject.SetActive(true);
		waitingPanel = obj;
		// Passing 0 keeps the panel open until closeWaiting or Failed removes it.
		if (second != 0)
		{
			StartCoroutine(closeCoro(second));
		}
	}

	public void returnToHome()
	{

		cur_level=122;
		Application.LoadLevelAsync("loading");
	}

	public void closeWaiting_()
	{
		if (waitingPanel != null)
		{
			Destroy(waitingPanel);
			waitingPanel = null;
		}
	}

	#region 人物步数
	/// <summary>
	/// 获取剩余步数
	/// </summary>
	/// <returns></returns>
	public static int GetStep(int avatarType)
	{
		return PlayerPrefs.GetInt("step" + avatarType, 1);
	}
	/// <summary>
	/// 设置剩余步数
	/// </summary>
	/// <returns></returns>
	public static void SetStep(int count, int avatarType)
	{
		PlayerPrefs.SetInt("step" + avatarType, count);
	}
	#endregion

	public void showTip(int id)
	{
		if (tipPanelOBJ == null) {
			tipPanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/tipPanel",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
		}
		tipPanelOBJ.GetComponent<showTipPanel>().showTalk(id);
	}

	/// <summary>
	/// Uses the same tipPanelOBJ handle as the single-argument overload. If that overload's panel
	/// already exists, this one fetches showTipPanel_new from it rather than loading
	/// "tipPanel_new".
	/// </summary>
	public void showTip(int id,float showTime,showTipPanel_new.OverCallback cb=null)
	{
		if (tipPanelOBJ == null) {
			tipPanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/tipPanel_new",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
		}
		tipPanelOBJ.GetComponent<showTipPanel_new>().showTalk(id,showTime,cb);
	}

	/// <summary>
	/// 通关某一关
	/// </summary>
	public static void SetPassLevel(int level)
	{
		PlayerPrefs.SetInt("isPassLevel" + level, 1);
	}

	/// <summary>
	/// 某一关是否通关
	/// </summary>
	public static bool GetPassLevel(int level)
	{
		int hasPass = PlayerPrefs.GetInt("isPassLevel" + level, 0);
		if (hasPass == 1)
		{
			return true;
		}
		return false;
	}

	public void showTalk(int id ,readMessagePanel.talkOverCallback CB=null ,string root="Canvas_talk/Root")
	{

		print (11);
		// The existing talk panel is closed and destroyed at once; the new one is created 0.1
		// seconds later by the timer.
		if (talkPanelOBJ != null) {
			talkPanelOBJ.GetComponent<readMessagePanel> ().close ();

			DestroyObject (talkPanelOBJ);
			talkPanelOBJ = null;
		}

		print (22);
		timerManager.GetInstance().addTimer(0.1f, delegate (int timerID, object userData) { 
			print (33);
			// Closes, without destroying, any talk panel created during the delay, such as one
			// from another showTalk call.
			if (talkPanelOBJ != null) {
				talkPanelOBJ.GetComponent<readMessagePanel> ().close ();
			}
			talkPanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/talkPanel",GameObject.Find(root).transform) as GameObject;
			talkPanelOBJ.GetComponent<readMessagePanel> ().showTalk (id,CB);
		});

	}

	/// <summary>
	/// Each call loads a new select panel and overwrites SelePanelOBJ without closing the previous
	/// one.
	/// </summary>
	public void showSele(int id, readSeleInfoPanel.seleOverCallback CB = null, int seleNumb = 4)
	{
		SelePanelOBJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/selePanel",GameObject.Find("Canvas_talk/Root").transform) as GameObject;
		SelePanelOBJ.GetComponent<readSeleInfoPanel>().showTalk(id,CB,seleNumb);
	}

	public void showUpdataSJ()
	{
		if (UpdataSJ == null) {
			UpdataSJ = PanelManager.GetInstance ().LoadOther ("Prefabs/public/UpdataSJ",GameObject.Find ("Canvas_ui/Root").transform) as GameObject;
		}
	}

	public void showSelep(int id, float time)
	{
		PanelManager.GetInstance().LoadOther("Prefabs/public/sleepPanel",GameObject.Find("Canvas_ui/Root").transform);
		// The id is handed to the timer as user data and comes back as obj in showTipOBJ, which
		// casts it back to int.
		timerManager.GetInstance().addTimer(time, showTipOBJ, id);
	}

	void showTipOBJ(int id, object obj)
	{
		showTip((int)obj);
	}
	/// <summary>
	/// Remembers which panel it was started for, so a timeout from an earlier call cannot close a
	/// newer waiting panel.
	/// </summary>
	IEnumerator closeCoro(int second)
	{
		GameObject panel = waitingPanel;
		yield return new WaitForSeconds(second);
		if (waitingPanel == panel)
			closeWaiting_();

	}

	public void goToWB()
	{
		Application.OpenURL("http://weibo.com/example_studio");
	}

	public void goToPJ()
	{
		// Opens the local store or site page when isChinaAPP is true, and the Android market page
		// otherwise.
		if (isChinaAPP) {
			Application.OpenURL("http://www.studio.example");
		}
		else
		{
			Application.OpenURL("market://details?id=com.example.memories");
		}

	}

	public void moGame()
	{
		if (isChinaAPP) {
			Application.OpenURL("http://www.studio.example");
		}
		else
		{
			Application.OpenURL("http://www.studio.example");
		}
	}
	#region 处理剧情的事件，记录关键完成度
	/// <summary>
	/// Adds the name to the comma list "allEvent" without checking for duplicates and sets a
	/// per-name flag to 1, so deleAllEvent can later find every flag key.
	/// </summary>
	public void setEventIsOk(string name)
	{
		string st = PlayerPrefs.GetString("allEvent", string.Empty);
		if (st == string.Empty) {
			st = name;
		}
		else
		{
			st =st+","+name;
		}
		PlayerPrefs.SetString("allEvent",st);
		PlayerPrefs.SetInt (name, 1);
	}

	public bool GetEventIsOk(string name)
	{
		// Any stored value other than 0 counts as done.
		return PlayerPrefs.GetInt (name, 0) == 0 ? false : true;
	}

	public void deleAllEvent()
	{

		string st = PlayerPrefs.GetString("allEvent", string.Empty);
		var eventNames=st.Split (',');
		// Each listed name is deleted as its own key; a name listed twice is deleted twice, which
		// does no harm.
		for (int i = 0; i < eventNames.Length; i++) {
			PlayerPrefs.DeleteKey (eventNames [i]);
		}
		PlayerPrefs.DeleteKey ("allEvent");
	}
	#endregion

	public void showDead(int toscreen,int talkId,string st1,float flo)
	{
		GameObject panelOBJ=PanelManager.GetInstance().LoadOther("Prefabs/public/BlackScreen",GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
		panelOBJ.GetComponent<BlackScreen>().show(toscreen,talkId,st1,flo);
	}

	public void showCJ(string cjName)
	{
	}

	/// <summary>
	/// The panel opens only the first time a given name is registered.
	/// </summary>
	public void showCLP(string cjName)
	{
		if (regestCLPKey (cjName)) {
			GameObject panelOBJ=PanelManager.GetInstance().LoadOther("Prefabs/public/CLPPanel",GameObject.Find("Canvas_talk/Root").transform) as GameObject;
			panelOBJ.GetComponent<getCLPPanel>().show(cjName);
		}
	}

	/// <summary>
	/// Adds the id to a comma list and returns true only the first time.
	/// </summary>
	bool regestCLPKey(string id_string)
	{
		string st = PlayerPrefs.GetString("allclpItems", string.Empty);
		// Exact match against the split list, so with "a,b" stored, "b" returns false and "c" is
		// appended to give "a,b,c".
		if (Array.IndexOf (st.Split (','), id_string) >= 0) {
			return false;
		}
		if (st == string.Empty) {
			st = id_string;
		}
		else
		{
			st =st+","+id_string;
		}
		PlayerPrefs.SetString("allclpItems",st);
		return true;
	}

	/// <summary>
	/// Same append-if-absent logic as regestCLPKey, but on the "EndEventKey" list and with no
	/// return value.
	/// </summary>
	public void regestEndEventKey(string id_string)
	{
		string st = PlayerPrefs.GetString("EndEventKey", string.Empty);
		if (Array.IndexOf (st.Split (','), id_string) >= 0) {
			return;
		}
		if (st == string.Empty) {
			st = id_string;
		}
		else
		{
			st =st+","+id_string;
		}
		PlayerPrefs.SetString("EndEventKey",st);
	}

	/// <summary>
	/// Same append-if-absent logic on the "CJManagerText" list; it returns true only when the id is
	/// new.
	/// </summary>
	bool regestKey(string id_string)
	{
		string st = PlayerPrefs.GetString("CJManagerText", string.Empty);
		if (Array.IndexOf (st.Split (','), id_string) >= 0) {
			return false;
		}
		if (st == string.Empty) {
			st = id_string;
		}
		else
		{
			st =st+","+id_string;
		}
		PlayerPrefs.SetString("CJManagerText",st);
		return true;
	}

	/// <summary>
	/// Counts rewarded video views in "lookVedioAD_time" and calls showCJ only when the count
	/// reaches exactly 2, 4 or 6.
	/// </summary>
	public void lookVedioAD()
	{
		int lookVedioAD_time=	PlayerPrefs.GetInt("lookVedioAD_time",0);
		lookVedioAD_time++;
		PlayerPrefs.SetInt("lookVedioAD_time",lookVedioAD_time);
		if (lookVedioAD_time == 2) {
			GameManager.GetInstance ().showCJ ("天降提示");
		} else if (lookVedioAD_time ==4) {
			GameManager.GetInstance ().showCJ ("神仙救我");
		} else if (lookVedioAD_time == 6) {
			GameManager.GetInstance ().showCJ ("视频达人");
		}
	}
}

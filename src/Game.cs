using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#if UNITY_IOS || UNITY_TVOS
using UnityEngine.SocialPlatforms.GameCenter;
#elif UNITY_ANDROID
using GooglePlayGames;
#endif

public class Game: MonoBehaviour
{
	#region NATIVE_CODE_INTERFACE
	
	[DllImport ("__Internal")]
	public static extern void _ShowAlertView(string title, string message, string buttonOKText);
	
	[DllImport ("__Internal")]
	public static extern void _ShowConfirmView(string title, string message, string buttonNoText, string buttonYesText);

	[DllImport ("__Internal")]		//Register IAP 
	private static extern void _InAppInit();

	[DllImport ("__Internal")]		//Buy IAP item
	private static extern void _BuyItem(string strProductId);

	[DllImport ("__Internal")]		//Restore IAP item
	private static extern void _RestoreCompletedTransactions();

	#endregion NATIVE_CODE_INTERFACE

	#region CONSTANTS

	private const string PROJECT_NAME = "Titan Slots";
	private const string PROJECT_ID = "titan";
	private const string PROJECT_VERSION = "1.0";

	private const string COMMON_FONT = "Fonts/Rambla-Bold";
	private const string NUMBER_FONT = "Fonts/Digital-7MonoA";

	private const string APPLE_ID = "0000000000";
	
	private const string APP_ID = "com.fenvonix.titan";
	
	private const string CROSS_URL = "http://cross.zensavik.example/cross/?title=titan";
	private const string REVIEW_URL_IOS = "http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id="+APPLE_ID+"&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8";
	private const string REVIEW_URL_ANDROID = "market://details?id="+APP_ID;
	private const string FACEBOOK_URL = "http://www.facebook.com/midalio";
	private const string DEVELOPER_URL_IOS = "itms-apps://itunes.com/apps/fenvonix";
	private const string DEVELOPER_URL_ANDROID = "market://search?q=pub:Luna Valley";
	
	private const int CREDITS = 300;
	private const int HOURLY_REWARD = 75;
	private const int DAILY_REWARD = 250;
	private const int AD_REWARD = 30;
	
	private const int REEL_COUNT = 3;
	private const int PAYLINES  = 1;
	private const int MAXBET = 2;
	
	#endregion CONSTANTS

	#region VARIABLES

	private float S_WIDTH,S_HEIGHT;
	private float W_WIDTH, W_HEIGHT;

	private bool isTouch;
	private float touchPosX, touchPosY;
	private float touchPosX0, touchPosY0;
	private float touchWorldX0, touchWorldX;

	private bool isMovingX;

	public AudioClip buttonSound;
	public AudioClip stopSound;
	public AudioClip winSound;
	public AudioClip adjustSound;
	public AudioClip creditSound;
	public AudioClip[] reelSound;
	private AudioSource audioSource;
	private AudioSource reelSource;
	private AudioSource bonusSource;
	public AudioClip bonusWinSound;
	public AudioClip bonusSound;
	public AudioClip bonusStopSound;
	public AudioClip bonusReelSound;
	public AudioClip bonusResultSound;


	private GameObject gameView;
	private GameObject freeView;
	private GameObject infoView;
	private GameObject bannerView;

	private GameObject show;

	private bool isSound;
	private bool isNoAD;
	private bool isReview;

	private bool isSpinning;
	private bool isBonusAvailable;
	private bool isBonusReadyToSpin;
	private bool isFreeView;
	private bool isInfoView;
	private bool isRunLineEffect;
	private bool isRunEffect;
	private float timerEffect;

	private int spin_count;
	private int lucky_timer;

	private GameObject creditNumber, creditNumber_free;
	private GameObject winNumber;
	private GameObject betNumber;
	private GameObject freeCredit;
	private GameObject bonusSpin;

	private ArrayList paylineImages;

	private System.DateTime hourly, daily, ad;
	private System.Int64 ticks;
	private Text hourlyText, dailyText, adText;
	private Text hourlyGetText, dailyGetText, adWatchText;
	private bool isHourly, isDaily, isAdAvailable;
	private bool isAdTimed;
	
	private int credit;
	private int line;
	private int bet;
	private int win;

	private int[][] reel;
	private int[][] paylines;
	private int[] bonus;

	private int[] reel_index;		//Random Reel data before real reel spin
	private int[][] reel_item;		//Current item of real reel
	private int[] reel_adjust;		//Reel adjust state

	private int[] win_type;
	private int[][] payline_win;
	
	private int bonus_index;
	private int[] reel_status;

	private string bannerLink;
	private bool isBanner = false;

	private string[]	achievementID;
	private string[]	achievementSymbolID;
	private Dictionary<int, string>	achievementBonusID;

	#endregion VARIABLES

	public Game () {
		achievementID = new string[] {
			GPGSIds.achievement_super,
			GPGSIds.achievement_7,
			GPGSIds.achievement_bar,
			GPGSIds.achievement_bar2,
			GPGSIds.achievement_bar3,
			GPGSIds.achievement_replay,
			GPGSIds.achievement_1
		};
		achievementBonusID = new Dictionary<int, string> { 
	        {10, GPGSIds.achievement_10},
	        {8, GPGSIds.achievement_8},
	        {6, GPGSIds.achievement_6},
	        {5, GPGSIds.achievement_5},
	        {4, GPGSIds.achievement_4},
	        {3, GPGSIds.achievement_3},
	        {2, GPGSIds.achievement_2}
	    };
	}

	void Awake() {
		Physics.gravity = new Vector3(0, 0, 0);

		S_WIDTH = Screen.width;
		S_HEIGHT = Screen.height;

		Camera.main.orthographicSize = 568;
		W_WIDTH = 1136*(S_WIDTH/S_HEIGHT);
		W_HEIGHT = 1136;

		Application.targetFrameRate = 60;
		if(S_HEIGHT > 1000) {
			Time.fixedDeltaTime = 0.005f;
		}
		else {
			Time.fixedDeltaTime = 0.005f;
		}

		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.playOnAwake = false;

		reelSource = gameObject.AddComponent<AudioSource>();
		reelSource.playOnAwake = false;
		reelSource.volume = 0.7f;
		reelSource.loop = true;
		reelSource.clip = reelSound [0];

		bonusSource = gameObject.AddComponent<AudioSource>();
		bonusSource.playOnAwake = false;
		bonusSource.volume = 1;
		bonusSource.loop = true;
		bonusSource.clip = bonusSound;
		
		#if UNITY_ANDROID
		PlayGamesPlatform.Activate();
		#endif
		Social.localUser.Authenticate(HandleAuthenticated);	// authenticate user:
	}

	// Use this for initialization
	void Start () {
		isSound = bool.Parse(SecurityPlayerPrefs.GetString("isSound", true.ToString()));
		isReview = bool.Parse(SecurityPlayerPrefs.GetString("isReview", false.ToString()));
		isNoAD = false;

		hourly = System.DateTime.Parse(SecurityPlayerPrefs.GetString("hourly", System.DateTime.UtcNow.AddMinutes(10).ToString()));
		daily = System.DateTime.Parse(SecurityPlayerPrefs.GetString("daily", System.DateTime.UtcNow.AddHours(1).ToString()));
		ad = System.DateTime.Parse(SecurityPlayerPrefs.GetString("ad", System.DateTime.UtcNow.ToString()));

		SecurityPlayerPrefs.SetString("hourly", hourly.ToString());
		SecurityPlayerPrefs.SetString("daily", daily.ToString());
		SecurityPlayerPrefs.SetString("ad", ad.ToString());

		spin_count = SecurityPlayerPrefs.GetInt("SpinCount", 0);

		credit = SecurityPlayerPrefs.GetInt("Credit", CREDITS);

		bet = SecurityPlayerPrefs.GetInt("Bet", 1);
		line = SecurityPlayerPrefs.GetInt("Line", 1);
		win = 0;
		lucky_timer = 0;

		isSpinning = false;
		isRunEffect = false;
		isBonusAvailable = false;
		isBonusReadyToSpin = false;
		timerEffect = 0;

		win_type = new int[PAYLINES];

		reel = new int[REEL_COUNT][];
		reel[0] = new int[]{1,0,4,0,2,0,7,0,6,0,3,0,5,0,4,0,7,0,6,0,3,0,5,0,4,0,2,0,6,0,5,0};
		reel[1] = new int[]{1,0,3,0,5,0,6,0,2,0,4,0,7,0,5,0,6,0,2,0,4,0,3,0,5,0,6,0,4,0,7,0};
		reel[2] = new int[]{1,0,6,0,4,0,2,0,5,0,3,0,6,0,7,0,4,0,5,0,3,0,6,0,7,0,4,0,2,0,5,0};

		bonus = new int[]{4,8,3,6,2,10,5};
		
		paylines = new int[][] {
			new int[] {1,1,1}
		};

		string[] reelDatas = SecurityPlayerPrefs.GetString("Reel", "0|0|0").Split('|');
		reel_index = new int[REEL_COUNT];
		reel_index[0] = int.Parse(reelDatas[0]);
		reel_index[1] = int.Parse(reelDatas[1]);
		reel_index[2] = int.Parse(reelDatas[2]);
		reel_status = new int[REEL_COUNT];

		reel_item = new int[REEL_COUNT][];

		payline_win = new int[PAYLINES][];
		reel_adjust = new int[REEL_COUNT];

		bonus_index = int.Parse(SecurityPlayerPrefs.GetString("Bonus", string.Empty+(bonus.Length-1)));

		gameView = GameObject.Find("GameView");
		freeView = GameObject.Find("FreeView");
		infoView = GameObject.Find("InfoView");
		bannerView = GameObject.Find("BannerView");
		paylineImages = new ArrayList();

		initFreeView();
		initInfoView();
		initGameView();

	    int openCount = SecurityPlayerPrefs.GetInt("OpenCount", 0);
	    if (openCount > 0) {
			StartCoroutine(wwwBannerInfo());
	    }
	    SecurityPlayerPrefs.SetInt("OpenCount", openCount+1);


		string gameId = null;
		#if (UNITY_IOS || UNITY_TVOS) && !UNITY_EDITOR
		gameId = iosGameId;	
		#elif UNITY_ANDROID && !UNITY_EDITOR
		gameId = androidGameId;	
		#endif

		if (string.IsNullOrEmpty(gameId)) {
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if (!Advertisement.isSupported) {
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if (Advertisement.isInitialized) {
			Debug.Log("Unity Ads is already initialized." + enableTestMode);
		}
		else {
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, (enableTestMode) ? "enabled" : "disabled"));
			Advertisement.Initialize(gameId, enableTestMode);
		}
	}

	private void HandleAuthenticated(bool success) {
		Debug.Log("HandleAuthenticated: "+success);
	}
	
	private void HandleAchievement(bool success) {
		Debug.Log("AchievementReport: "+(success?"Success":"Fail"));
	}

	private void initFreeView() {
		//Dark GameObject
		GameObject darkObj = new GameObject();
		darkObj.AddComponent<Image>().canvasRenderer.SetColor(new Color(0, 0, 0, 0.5f));
		RectTransform panelRt = darkObj.GetComponent<RectTransform>();
		panelRt.offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		panelRt.offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		darkObj.transform.SetParent(freeView.transform, false);
		darkObj.transform.localPosition = new Vector3(0, 0, 0);
		
		GameObject bgObj = new GameObject();
		bgObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_freecredits");
		bgObj.GetComponent<Image>().SetNativeSize();
		bgObj.transform.SetParent(darkObj.transform, false);
		bgObj.transform.localPosition = Vector3.zero;
		
		GameObject closeObj = new GameObject();
		closeObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
		closeObj.GetComponent<Image>().SetNativeSize();
		closeObj.AddComponent<Button>().image = closeObj.GetComponent<Image>();
		closeObj.GetComponent<Button>().onClick.AddListener(delegate{
			closeFreeCredits();
		});
		closeObj.transform.SetParent(darkObj.transform, false);
		closeObj.transform.localPosition = new Vector3(bgObj.GetComponent<RectTransform>().rect.size.x/2, bgObj.GetComponent<RectTransform>().rect.size.y/2-60, 0);
		
		GameObject titleObj = new GameObject();
		titleObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_l");
		titleObj.GetComponent<Image>().SetNativeSize();
		titleObj.transform.SetParent(bgObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, 250, 0);

		creditNumber_free = new GameObject();
		creditNumber_free.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		creditNumber_free.GetComponent<Text>().text = string.Empty;
		creditNumber_free.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		creditNumber_free.GetComponent<Text>().color = Color.red;
		creditNumber_free.GetComponent<Text>().fontSize = 45;
		creditNumber_free.AddComponent<Number>().SetNumber(credit);
		creditNumber_free.GetComponent<Number>().SetAudio(audioSource, creditSound);
		creditNumber_free.AddComponent<Outline>().effectColor = new Color(0.5882353f, 0, 0);
		creditNumber_free.GetComponent<RectTransform>().offsetMax = new Vector2(105, 50);
		creditNumber_free.GetComponent<RectTransform>().offsetMin = new Vector2(-105, -50);
		creditNumber_free.transform.SetParent(titleObj.transform, false);
		creditNumber_free.transform.localPosition = new Vector3(0, 5, 0);

		GameObject titleTextObj = new GameObject();
		titleTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleTextObj.GetComponent<Text>().text = "CURRENT CREDITS";
		titleTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleTextObj.GetComponent<Text>().fontSize = 25;
		titleTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(100, 50);
		titleTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -50);
		titleTextObj.transform.SetParent(titleObj.transform, false);
		titleTextObj.transform.localPosition = new Vector3(0, 42, 0);
		
		titleTextObj = new GameObject();
		titleTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleTextObj.GetComponent<Text>().text = "Collect free "+HOURLY_REWARD+" CREDITS every 4 hours!";
		titleTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleTextObj.GetComponent<Text>().fontSize = 30;
		titleTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(250, 50);
		titleTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-250, -50);
		titleTextObj.transform.SetParent(bgObj.transform, false);
		titleTextObj.transform.localPosition = new Vector3(0, 140, 0);
		

		GameObject buttonhourlyObj = new GameObject("HourlyObject");
		buttonhourlyObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		buttonhourlyObj.GetComponent<Image>().SetNativeSize();
		buttonhourlyObj.AddComponent<Button>().image = buttonhourlyObj.GetComponent<Image>();
		buttonhourlyObj.GetComponent<Button>().onClick.AddListener(delegate{
			getHourly();
		});
		buttonhourlyObj.transform.localPosition = new Vector3(0, 60, 0);
		buttonhourlyObj.transform.SetParent(bgObj.transform, false);
		
		ticks = System.DateTime.UtcNow.Ticks;
		
		GameObject titleNumberObj = new GameObject();
		hourlyText = titleNumberObj.AddComponent<Text>();
		hourlyText.font = Resources.Load<Font>(NUMBER_FONT);
		hourlyText.text = new System.TimeSpan(hourly.Ticks-ticks).ToString().Substring(0,8);
		hourlyText.alignment = TextAnchor.MiddleCenter;
		hourlyText.color = new Color(0.39215686f, 0.35294118f, 0.35294118f, 1);
		hourlyText.fontSize = 40;
		titleNumberObj.AddComponent<Outline>().effectColor = new Color(0.39215686f, 0.35294118f, 0.35294118f, 0.3f);
		titleNumberObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleNumberObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleNumberObj.transform.SetParent(buttonhourlyObj.transform, false);
		titleNumberObj.transform.localPosition = new Vector3(0, 5, 0);
		
		titleNumberObj = new GameObject();
		hourlyGetText = titleNumberObj.AddComponent<Text>();
		hourlyGetText.font = Resources.Load<Font>(COMMON_FONT);
		hourlyGetText.text = "Get "+HOURLY_REWARD+" Credits";
		hourlyGetText.alignment = TextAnchor.MiddleCenter;
		hourlyGetText.color = Color.white;
		hourlyGetText.fontSize = 35;
		titleNumberObj.AddComponent<Outline>().effectColor = Color.black;
		titleNumberObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleNumberObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleNumberObj.transform.SetParent(buttonhourlyObj.transform, false);
		titleNumberObj.transform.localPosition = new Vector3(0, 0, 0);

		if (hourly.Ticks < ticks) {
			isHourly = true;
			hourlyText.enabled = false;
			hourlyGetText.enabled = true;
		}
		else {
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;
			buttonhourlyObj.GetComponent<Button>().interactable = false;
		}
		
		titleTextObj = new GameObject();
		titleTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleTextObj.GetComponent<Text>().text = "Collect free "+DAILY_REWARD+" CREDITS every day!";
		titleTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleTextObj.GetComponent<Text>().fontSize = 30;
		titleTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(250, 50);
		titleTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-250, -50);
		titleTextObj.transform.SetParent(bgObj.transform, false);
		titleTextObj.transform.localPosition = new Vector3(0, -40, 0);
		
		GameObject buttondailyObj = new GameObject("DailyObject");
		buttondailyObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		buttondailyObj.GetComponent<Image>().SetNativeSize();
		buttondailyObj.AddComponent<Button>().image = buttondailyObj.GetComponent<Image>();
		buttondailyObj.GetComponent<Button>().onClick.AddListener(delegate{
			getDaily();
		});
		buttondailyObj.transform.localPosition = new Vector3(0, -120, 0);
		buttondailyObj.transform.SetParent(bgObj.transform, false);
		
		titleNumberObj = new GameObject();
		dailyText = titleNumberObj.AddComponent<Text>();
		dailyText.font = Resources.Load<Font>(NUMBER_FONT);
		dailyText.text = new System.TimeSpan(daily.Ticks-ticks).ToString().Substring(0,8);
		dailyText.alignment = TextAnchor.MiddleCenter;
		dailyText.color = new Color(0.39215686f, 0.35294118f, 0.35294118f, 1);
		dailyText.fontSize = 40;
		titleNumberObj.AddComponent<Outline>().effectColor = new Color(0.39215686f, 0.35294118f, 0.35294118f, 0.3f);
		titleNumberObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleNumberObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleNumberObj.transform.SetParent(buttondailyObj.transform, false);
		titleNumberObj.transform.localPosition = new Vector3(0, 5, 0);
		
		titleNumberObj = new GameObject();
		dailyGetText = titleNumberObj.AddComponent<Text>();
		dailyGetText.font = Resources.Load<Font>(COMMON_FONT);
		dailyGetText.text = "Get "+DAILY_REWARD+" Credits";
		dailyGetText.alignment = TextAnchor.MiddleCenter;
		dailyGetText.color = Color.white;
		dailyGetText.fontSize = 35;
		titleNumberObj.AddComponent<Outline>().effectColor = Color.black;
		titleNumberObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleNumberObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleNumberObj.transform.SetParent(buttondailyObj.transform, false);
		titleNumberObj.transform.localPosition = new Vector3(0, 0, 0);
		
		if (daily.Ticks < ticks) {
			isDaily = true;
			dailyText.enabled = false;
			dailyGetText.enabled = true;
		}
		else {
			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			buttondailyObj.GetComponent<Button>().interactable = false;
		}


		titleTextObj = new GameObject();
		titleTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleTextObj.GetComponent<Text>().text = "Watch a Video ad\nand get free "+AD_REWARD+" CREDITS!";
		titleTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleTextObj.GetComponent<Text>().fontSize = 30;
		titleTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleTextObj.transform.SetParent(bgObj.transform, false);
		titleTextObj.transform.localPosition = new Vector3(0, -230, 0);

		GameObject buttonAdObj = new GameObject("RewardAds");
		buttonAdObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
		buttonAdObj.GetComponent<Image>().SetNativeSize();
		buttonAdObj.AddComponent<Button>().image = buttonAdObj.GetComponent<Image>();
		buttonAdObj.GetComponent<Button>().onClick.AddListener(delegate{
			onRewardAds();
		});
		buttonAdObj.transform.localPosition = new Vector3(0, -320, 0);
		buttonAdObj.transform.SetParent(bgObj.transform, false);
		
		titleNumberObj = new GameObject();
		adText = titleNumberObj.AddComponent<Text>();
		adText.font = Resources.Load<Font>(COMMON_FONT);
		adText.text = "Next Ad in "+new System.TimeSpan(ad.Ticks-ticks).ToString().Substring(3,5);
		adText.alignment = TextAnchor.MiddleLeft;
		adText.color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		adText.fontSize = 35;
		titleNumberObj.GetComponent<RectTransform>().offsetMax = new Vector2(130, 50);
		titleNumberObj.GetComponent<RectTransform>().offsetMin = new Vector2(-130, -50);
		titleNumberObj.transform.SetParent(buttonAdObj.transform, false);
		titleNumberObj.transform.localPosition = new Vector3(0, 5, 0);
		
		titleNumberObj = new GameObject();
		adWatchText = titleNumberObj.AddComponent<Text>();
		adWatchText.font = Resources.Load<Font>(COMMON_FONT);
		adWatchText.text = "WATCH AD & GET "+AD_REWARD;
		adWatchText.alignment = TextAnchor.MiddleCenter;
		adWatchText.color = Color.white;
		adWatchText.fontSize = 35;
		titleNumberObj.AddComponent<Outline>().effectColor = Color.black;
		titleNumberObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleNumberObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleNumberObj.transform.SetParent(buttonAdObj.transform, false);
		titleNumberObj.transform.localPosition = new Vector3(0, 0, 0);
		
		if (ad.Ticks < ticks) {
			isAdTimed = true;
			adText.enabled = false;
			adWatchText.enabled = true;
			buttonAdObj.GetComponent<Button>().interactable = true;
		}
		else {
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			buttonAdObj.GetComponent<Button>().interactable = false;
		}

		//Hide Free View
		freeView.transform.localPosition = new Vector3(-W_WIDTH, 0);
		isFreeView = false;
	}
	
	private void initInfoView() {
		//Dark GameObject
		GameObject darkObj = new GameObject();
		darkObj.AddComponent<Image>().canvasRenderer.SetColor(new Color(0, 0, 0, 0.5f));
		RectTransform panelRt = darkObj.GetComponent<RectTransform>();
		panelRt.offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		panelRt.offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		darkObj.transform.SetParent(infoView.transform, false);
		darkObj.transform.localPosition = new Vector3(0, 0, 0);

		GameObject bgObj = new GameObject();
		bgObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_empty");
		bgObj.GetComponent<Image>().SetNativeSize();
		bgObj.transform.SetParent(darkObj.transform, false);
		bgObj.transform.localPosition = Vector3.zero;

		GameObject closeObj = new GameObject();
		closeObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_close");
		closeObj.GetComponent<Image>().SetNativeSize();
		closeObj.AddComponent<Button>().image = closeObj.GetComponent<Image>();
		closeObj.GetComponent<Button>().onClick.AddListener(delegate{
			closeSetting();
		});
		closeObj.transform.SetParent(darkObj.transform, false);
		closeObj.transform.localPosition = new Vector3(bgObj.GetComponent<RectTransform>().rect.size.x/2, bgObj.GetComponent<RectTransform>().rect.size.y/2);
		
		GameObject titleObj = new GameObject();
		titleObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleObj.GetComponent<Text>().text = "Check your Achievements!";
		titleObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleObj.GetComponent<Text>().fontSize = 30;
		titleObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleObj.GetComponent<RectTransform>().offsetMax = new Vector2(250, 50);
		titleObj.GetComponent<RectTransform>().offsetMin = new Vector2(-250, -50);
		titleObj.transform.SetParent(bgObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, 275, 0);

		GameObject buttonObj = new GameObject();
		buttonObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		buttonObj.GetComponent<Image>().SetNativeSize();
		buttonObj.AddComponent<Button>().image = buttonObj.GetComponent<Image>();
		buttonObj.GetComponent<Button>().onClick.AddListener(delegate{
			onAchievement();
		});
		buttonObj.transform.localPosition = new Vector3(0, 210, 0);
		buttonObj.transform.SetParent(bgObj.transform, false);

		titleObj = new GameObject();
		titleObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleObj.GetComponent<Text>().text = "Achievements";
		titleObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleObj.GetComponent<Text>().color = Color.white;
		titleObj.GetComponent<Text>().fontSize = 35;
		titleObj.AddComponent<Outline>().effectColor = Color.black;
		titleObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleObj.transform.SetParent(buttonObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, 0, 0);

		titleObj = new GameObject();
		titleObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleObj.GetComponent<Text>().text = "Check your Total Wins and Rank!";
		titleObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleObj.GetComponent<Text>().fontSize = 30;
		titleObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleObj.GetComponent<RectTransform>().offsetMax = new Vector2(250, 50);
		titleObj.GetComponent<RectTransform>().offsetMin = new Vector2(-250, -50);
		titleObj.transform.SetParent(bgObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, 115, 0);

		buttonObj = new GameObject();
		buttonObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_blue");
		buttonObj.GetComponent<Image>().SetNativeSize();
		buttonObj.AddComponent<Button>().image = buttonObj.GetComponent<Image>();
		buttonObj.GetComponent<Button>().onClick.AddListener(delegate{
			onLeaderBoard();
		});
		buttonObj.transform.localPosition = new Vector3(0, 50, 0);
		buttonObj.transform.SetParent(bgObj.transform, false);
		
		titleObj = new GameObject();
		titleObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleObj.GetComponent<Text>().text = "Leaderboard";
		titleObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleObj.GetComponent<Text>().color = Color.white;
		titleObj.GetComponent<Text>().fontSize = 35;
		titleObj.AddComponent<Outline>().effectColor = Color.black;
		titleObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleObj.transform.SetParent(buttonObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, 0, 0);

		titleObj = new GameObject();
		titleObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleObj.GetComponent<Text>().text = "Are you enjoying 'Titan Slots'? Please rate and review 'Titan Slots'!";
		titleObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleObj.GetComponent<Text>().fontSize = 30;
		titleObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f);
		titleObj.GetComponent<RectTransform>().offsetMax = new Vector2(250, 100);
		titleObj.GetComponent<RectTransform>().offsetMin = new Vector2(-250, -100);
		titleObj.transform.SetParent(bgObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, -80, 0);
		
		for(int i = 0; i < 5; i++) {
			GameObject starObj = new GameObject();
			starObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/star");
			starObj.GetComponent<Image>().SetNativeSize();
			starObj.transform.localPosition = new Vector3((2-i)*50, -160, 0);
			starObj.transform.SetParent(bgObj.transform, false);
		}
		
		buttonObj = new GameObject();
		buttonObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
		buttonObj.GetComponent<Image>().SetNativeSize();
		buttonObj.AddComponent<Button>().image = buttonObj.GetComponent<Image>();
		buttonObj.GetComponent<Button>().onClick.AddListener(delegate{
			onReview();
		});
		buttonObj.transform.localPosition = new Vector3(0, -230, 0);
		buttonObj.transform.SetParent(bgObj.transform, false);
		
		titleObj = new GameObject();
		titleObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		titleObj.GetComponent<Text>().text = "Write Review";
		titleObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		titleObj.GetComponent<Text>().color = Color.white;
		titleObj.GetComponent<Text>().fontSize = 35;
		titleObj.AddComponent<Outline>().effectColor = Color.black;
		titleObj.GetComponent<RectTransform>().offsetMax = new Vector2(200, 50);
		titleObj.GetComponent<RectTransform>().offsetMin = new Vector2(-200, -50);
		titleObj.transform.SetParent(buttonObj.transform, false);
		titleObj.transform.localPosition = new Vector3(0, 0, 0);

		//Hide Info View
		infoView.transform.localPosition = new Vector3(W_WIDTH, 0);
		isInfoView = false;
	}
	
	private void initGameView() {
		//Dark GameObject
		GameObject darkObj = new GameObject();
		darkObj.AddComponent<Image>().canvasRenderer.SetColor(new Color(0, 0, 0, 0f));
		RectTransform panelRt = darkObj.GetComponent<RectTransform>();
		panelRt.offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		panelRt.offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		darkObj.transform.SetParent(gameView.transform, false);
		darkObj.transform.localPosition = new Vector3(0, 0, 0);

		GameObject bgObj = new GameObject();
		bgObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bg");
		bgObj.GetComponent<Image>().SetNativeSize();
		bgObj.transform.SetParent(darkObj.transform, false);
		bgObj.transform.localPosition = new Vector3(0, 0, 0);


		GameObject settingObj = new GameObject();
		Button settingBtn = settingObj.AddComponent<Button>();
		Image settingimg = settingObj.AddComponent<Image>();
		settingimg.sprite = Resources.Load<Sprite>("Images/bt_setting");
		settingimg.SetNativeSize();
		settingBtn.image = settingimg;
		settingObj.transform.localPosition = new Vector3(W_WIDTH/2 - 35, W_HEIGHT/2 - 35, 0);
		settingObj.transform.SetParent(bgObj.transform, false);
		settingBtn.onClick.AddListener(delegate{
			onSetting();
		});


		for(int i = 0; i < REEL_COUNT; i++) {
			GameObject panelObj = new GameObject("Panel");
			panelObj.AddComponent<Mask>().showMaskGraphic = true;
			panelObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel");
			panelObj.GetComponent<Image>().SetNativeSize();
			panelObj.transform.SetParent(bgObj.transform, false);
			panelObj.transform.localPosition = new Vector3(-60+(i-1)*155, -115, 0);
			panelObj.transform.localScale = Vector3.one*.95f;
			
			GameObject reelObj = new GameObject("Reel_"+i);
			reelObj.AddComponent<Reel>().initReel(i, reel[i], reel_index[i]);
			reelObj.AddComponent<RectTransform>().offsetMax = new Vector2(100, 100);
			reelObj.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -100);
			reelObj.transform.SetParent(panelObj.transform, false);
			reelObj.transform.localPosition = new Vector3(0, 0, 0);
		}

		for(int i = 0; i < REEL_COUNT; i++) {
			GameObject reelTopObj = new GameObject("ReelCover_"+i);
			reelTopObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/reel_cover");
			reelTopObj.GetComponent<Image>().SetNativeSize();
			reelTopObj.AddComponent<Effect>();
			reelTopObj.transform.SetParent(bgObj.transform, false);
			reelTopObj.transform.localPosition = new Vector3(-60+(i-1)*155, -115, 0);
			reelTopObj.transform.localScale = Vector3.one*.95f;
		}

		paylineImages.Clear();
		for(int i = 0; i < PAYLINES; i++) {
			GameObject linesObj = new GameObject();
			linesObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/line_"+i);
			linesObj.GetComponent<Image>().SetNativeSize();
			linesObj.GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
			linesObj.transform.SetParent(bgObj.transform, false);
			linesObj.transform.localPosition = new Vector3(-60-5, -115, 0);
			linesObj.transform.localScale = Vector3.one*.95f;
			paylineImages.Add(linesObj);
		}

		GameObject bonusPanelObj = new GameObject("Panel");
		bonusPanelObj.AddComponent<Mask>().showMaskGraphic = true;
		bonusPanelObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bonus");
		bonusPanelObj.GetComponent<Image>().SetNativeSize();
		bonusPanelObj.transform.SetParent(bgObj.transform, false);
		bonusPanelObj.transform.localPosition = new Vector3(210+30, -115, 0);
		bonusPanelObj.transform.localScale = Vector3.one*1.15f;
		
		GameObject bonusObj = new GameObject("Bonus");
		bonusObj.AddComponent<Bonus>().initBonus(bonus, bonus_index, audioSource, bonusReelSound);
		bonusObj.AddComponent<RectTransform>().offsetMax = new Vector2(100, 100);
		bonusObj.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -100);
		bonusObj.transform.SetParent(bonusPanelObj.transform, false);
		bonusObj.transform.localPosition = new Vector3(0, 0, 0);

		GameObject bonusCoverObj = new GameObject("BonusCover");
		bonusCoverObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bonus_cover");
		bonusCoverObj.GetComponent<Image>().SetNativeSize();
		bonusCoverObj.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
		bonusCoverObj.transform.SetParent(bgObj.transform, false);
		bonusCoverObj.transform.localPosition = new Vector3(210+30, -115, 0);
		bonusCoverObj.transform.localScale = Vector3.one*1.15f;
		
		GameObject bonusMaskObj = new GameObject();
		bonusMaskObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bonus_dark");
		bonusMaskObj.GetComponent<Image>().SetNativeSize();
		bonusMaskObj.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f);
		bonusMaskObj.transform.SetParent(bgObj.transform, false);
		bonusMaskObj.transform.localPosition = new Vector3(210+30, -115, 0);
		bonusMaskObj.transform.localScale = Vector3.one*1.15f;
		
		GameObject bonusFrameObj = new GameObject("BonusFrame");
		bonusFrameObj.transform.SetParent(bgObj.transform, false);
		bonusFrameObj.transform.localPosition = new Vector3(210+30, -115, 0);
		bonusFrameObj.AddComponent<SpriteAnimation>().SetSprites("Images/bonus_frame", 5f);
		bonusFrameObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
		bonusFrameObj.GetComponent<Image>().enabled = false;
		bonusFrameObj.transform.localScale = Vector3.one*1.15f;
		

		GameObject betObj = new GameObject();
		betObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_s");
		betObj.GetComponent<Image>().SetNativeSize();
		betObj.transform.SetParent(bgObj.transform, false);
		betObj.transform.localPosition = new Vector3(220, -295, 0);
		
		GameObject sBetTextObj = new GameObject();
		sBetTextObj.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		sBetTextObj.GetComponent<Text>().text = "8";
		sBetTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		sBetTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f, 0.5f);
		sBetTextObj.GetComponent<Text>().fontSize = 45;
		sBetTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(15, 50);
		sBetTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-15, -50);
		sBetTextObj.transform.SetParent(betObj.transform, false);
		sBetTextObj.transform.localPosition = new Vector3(0, 5, 0);
		
		betNumber = new GameObject();
		betNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		betNumber.GetComponent<Text>().text = string.Empty+bet;
		betNumber.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		betNumber.GetComponent<Text>().color = Color.red;
		betNumber.GetComponent<Text>().fontSize = 45;
		betNumber.AddComponent<Outline>().effectColor = new Color(0.5882353f, 0, 0);
		betNumber.GetComponent<RectTransform>().offsetMax = new Vector2(15, 50);
		betNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-15, -50);
		betNumber.transform.SetParent(betObj.transform, false);
		betNumber.transform.localPosition = new Vector3(0, 5, 0);
		
		GameObject betTextObj = new GameObject();
		betTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		betTextObj.GetComponent<Text>().text = "BET";
		betTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		betTextObj.GetComponent<Text>().fontSize = 25;
		betTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(150, 50);
		betTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-150, -50);
		betTextObj.transform.SetParent(betObj.transform, false);
		betTextObj.transform.localPosition = new Vector3(0, 40, 0);

		GameObject winObj = new GameObject();
		winObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_m");
		winObj.GetComponent<Image>().SetNativeSize();
		winObj.transform.SetParent(bgObj.transform, false);
		winObj.transform.localPosition = new Vector3(80, -295, 0);
		
		GameObject sWinTextObj = new GameObject();
		sWinTextObj.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		sWinTextObj.GetComponent<Text>().text = "88,888";
		sWinTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		sWinTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f, 0.5f);
		sWinTextObj.GetComponent<Text>().fontSize = 45;
		sWinTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(55, 50);
		sWinTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-55, -50);
		sWinTextObj.transform.SetParent(winObj.transform, false);
		sWinTextObj.transform.localPosition = new Vector3(0, 5, 0);
		
		winNumber = new GameObject();
		winNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", win);
		winNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		winNumber.GetComponent<Text>().color = Color.red;
		winNumber.GetComponent<Text>().fontSize = 45;
		winNumber.AddComponent<Outline>().effectColor = new Color(0.5882353f, 0, 0);
		winNumber.GetComponent<RectTransform>().offsetMax = new Vector2(55, 50);
		winNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-55, -50);
		winNumber.transform.SetParent(winObj.transform, false);
		winNumber.transform.localPosition = new Vector3(0, 5, 0);
		winNumber.AddComponent<TextAnimation>();
		
		GameObject winTextObj = new GameObject();
		winTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		winTextObj.GetComponent<Text>().text = "WINNINGS";
		winTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		winTextObj.GetComponent<Text>().fontSize = 25;
		winTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(100, 50);
		winTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -50);
		winTextObj.transform.SetParent(winObj.transform, false);
		winTextObj.transform.localPosition = new Vector3(0, 40, 0);

		GameObject creditObj = new GameObject();
		creditObj.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/number_bg_l");
		creditObj.GetComponent<Image>().SetNativeSize();
		creditObj.transform.SetParent(bgObj.transform, false);
		creditObj.transform.localPosition = new Vector3(-150, -295, 0);
		
		GameObject sCreditTextObj = new GameObject();
		sCreditTextObj.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		sCreditTextObj.GetComponent<Text>().text = "8,888,888,888";
		sCreditTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		sCreditTextObj.GetComponent<Text>().color = new Color(0.39215686f, 0.35294118f, 0.35294118f, 0.5f);
		sCreditTextObj.GetComponent<Text>().fontSize = 45;
		sCreditTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(115, 50);
		sCreditTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-115, -50);
		sCreditTextObj.transform.SetParent(creditObj.transform, false);
		sCreditTextObj.transform.localPosition = new Vector3(0, 5, 0);
		
		creditNumber = new GameObject();
		creditNumber.AddComponent<Text>().font = Resources.Load<Font>(NUMBER_FONT);
		creditNumber.GetComponent<Text>().text = string.Empty;
		creditNumber.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
		creditNumber.GetComponent<Text>().color = Color.red;
		creditNumber.GetComponent<Text>().fontSize = 45;
		creditNumber.AddComponent<Number>().SetNumber(credit);
		creditNumber.GetComponent<Number>().SetAudio(audioSource, creditSound);
		creditNumber.AddComponent<Outline>().effectColor = new Color(0.5882353f, 0, 0);
		creditNumber.GetComponent<RectTransform>().offsetMax = new Vector2(115, 50);
		creditNumber.GetComponent<RectTransform>().offsetMin = new Vector2(-115, -50);
		creditNumber.transform.SetParent(creditObj.transform, false);
		creditNumber.transform.localPosition = new Vector3(0, 5, 0);
		
		GameObject creditTextObj = new GameObject();
		creditTextObj.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
		creditTextObj.GetComponent<Text>().text = "CREDITS";
		creditTextObj.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		creditTextObj.GetComponent<Text>().fontSize = 25;
		creditTextObj.GetComponent<RectTransform>().offsetMax = new Vector2(100, 50);
		creditTextObj.GetComponent<RectTransform>().offsetMin = new Vector2(-100, -50);
		creditTextObj.transform.SetParent(creditObj.transform, false);
		creditTextObj.transform.localPosition = new Vector3(0, 40, 0);
		
		GameObject buttonObj = new GameObject();
		Button maxBetBtn = buttonObj.AddComponent<Button>();
		Image maxBetimg = buttonObj.AddComponent<Image>();
		maxBetimg.sprite = Resources.Load<Sprite>("Images/bt_betmax");
		maxBetimg.SetNativeSize();
		maxBetBtn.image = maxBetimg;
		maxBetBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState maxBetSs = new SpriteState();
		maxBetSs.pressedSprite = Resources.Load<Sprite>("Images/bt_betmax_on");
		maxBetBtn.spriteState = maxBetSs;
		buttonObj.transform.localPosition = new Vector3(235, -400, 0);
		buttonObj.transform.SetParent(bgObj.transform, false);
		maxBetBtn.onClick.AddListener(delegate{
			onMaxBet();
		});
		
		GameObject buttonObj2 = new GameObject();
		Button betBtn = buttonObj2.AddComponent<Button>();
		Image betimg = buttonObj2.AddComponent<Image>();
		betimg.sprite = Resources.Load<Sprite>("Images/bt_betone");
		betimg.SetNativeSize();
		betBtn.image = betimg;
		betBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState betSs = new SpriteState();
		betSs.pressedSprite = Resources.Load<Sprite>("Images/bt_betone_on");
		betBtn.spriteState = betSs;
		buttonObj2.transform.localPosition = new Vector3(125, -400, 0);
		buttonObj2.transform.SetParent(bgObj.transform, false);
		betBtn.onClick.AddListener(delegate{
			onBetOne();
		});
		
		bonusSpin = new GameObject();
		Button bonusBtn = bonusSpin.AddComponent<Button>();
		Image bonusimg = bonusSpin.AddComponent<Image>();
		bonusimg.sprite = Resources.Load<Sprite>("Images/bt_bonus_y");
		bonusimg.SetNativeSize();
		bonusBtn.image = bonusimg;
		bonusBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState bonusSs = new SpriteState();
		bonusSs.pressedSprite = Resources.Load<Sprite>("Images/bt_bonus_on");
		bonusBtn.spriteState = bonusSs;
		bonusSpin.transform.localPosition = new Vector3(5, -400, 0);
		bonusSpin.transform.localScale = new Vector3(1.15f, 1, 1);
		bonusSpin.transform.SetParent(bgObj.transform, false);
		bonusSpin.AddComponent<Blink>();
		bonusSpin.GetComponent<Blink>().startBlink("Images/bt_bonus_r", 1f);
		bonusSpin.GetComponent<Blink>().pauseBlink();
		bonusBtn.onClick.AddListener(delegate{
			onSpin();
		});
		
		GameObject buttonObj3 = new GameObject();
		Button leaderBtn = buttonObj3.AddComponent<Button>();
		Image leaderimg = buttonObj3.AddComponent<Image>();
		leaderimg.sprite = Resources.Load<Sprite>("Images/bt_leader");
		leaderimg.SetNativeSize();
		leaderBtn.image = leaderimg;
		leaderBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState leaderSs = new SpriteState();
		leaderSs.pressedSprite = Resources.Load<Sprite>("Images/bt_leader_on");
		leaderBtn.spriteState = leaderSs;
		buttonObj3.transform.localPosition = new Vector3(-125, -400, 0);
		buttonObj3.transform.SetParent(bgObj.transform, false);
		leaderBtn.onClick.AddListener(delegate{
			onLeaderBoard();
		});
		
		freeCredit = new GameObject();
		Button freeBtn = freeCredit.AddComponent<Button>();
		Image freeimg = freeCredit.AddComponent<Image>();
		freeimg.sprite = Resources.Load<Sprite>("Images/bt_free");
		freeimg.SetNativeSize();
		freeBtn.image = freeimg;
		freeBtn.transition = Selectable.Transition.SpriteSwap;
		SpriteState freeSs = new SpriteState();
		freeSs.pressedSprite = Resources.Load<Sprite>("Images/bt_free_on");
		freeBtn.spriteState = freeSs;
		freeCredit.transform.localPosition = new Vector3(-235, -400, 0);
		freeCredit.transform.SetParent(bgObj.transform, false);
		freeCredit.AddComponent<Blink>();
		freeCredit.GetComponent<Blink>().startBlink("Images/bt_free_fire", 1f);
		freeBtn.onClick.AddListener(delegate{
			onFreeCredits();
		});
	}

	private void onSpin() {
		if(isBonusReadyToSpin) {
			onBonusSpin();
		}
		else {
			startSpin();
		}
	}

	private void startSpin() {
		if(isSpinning) return;
		
		if(isSound) {
			bonusSource.Stop();
			audioSource.Stop();
		}
		playSound(buttonSound);
		if (credit < bet*line || credit <= 0) {
			if(!isFreeView) {
				onFreeCredits();
			}
			return;
		}
		
		isSpinning = true;
		isBonusAvailable = false;
		isBonusReadyToSpin = false;
		
		credit -= bet*line;
		spin_count = SecurityPlayerPrefs.GetInt("SpinCount", 0);
		win = 0;
		
		creditNumber.GetComponent<Number>().SetNumber(credit);
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", win);

		GameObject.Find("BonusCover").GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
		GameObject bonusFrameObj = GameObject.Find("BonusFrame");
		if(bonusFrameObj != null) {
			bonusFrameObj.GetComponent<SpriteAnimation>().Stop();
		}

		if (lucky_timer <= 0) {
			if(spin_count == 0 || credit < bet * 10 || (credit < 1000 && spin_count < 50 && Random.Range(0, 100) < 20) || (credit < 2000 && Random.Range(0, 1000) < 5) || (credit >= 2000 && credit < 5000 && Random.Range(0, 1000) < 4) || (credit >= 5000 && Random.Range(0, 1000) < 3)) {
				lucky_timer = Random.Range(10, 15);
			}
		}

		int prob = 5;
		if(lucky_timer > 0){
			prob = 40;
			lucky_timer--;
		}
		
		reel_index[0] = Random.Range(0, reel[0].Length);
		reel_index[1] = Random.Range(0, reel[1].Length);
		reel_index[2] = Random.Range(0, reel[2].Length);
		
		if(Random.Range(0, 100) < prob) {
			reel_index[0] = Random.Range(0, reel[0].Length/2)*2;
		}
		else {
			reel_index[0] = Random.Range(0, reel[0].Length);
			if(reel_index[0] == 0) reel_index[0] = Random.Range(0, reel[0].Length);
		}

		if(Random.Range(0, 100) < prob) {
			reel_index[1] = Random.Range(0, reel[1].Length/2)*2;
			if(reel_index[1] != 0 && reel_index[0] != 0) reel_index[1] = Random.Range(0, reel[1].Length/2)*2;
		}
		else {
			reel_index[1] = Random.Range(0, reel[1].Length);
			if(reel_index[1] == 0) reel_index[1] = Random.Range(0, reel[1].Length);
		}

		if(Random.Range(0, 100) < prob) {
			reel_index[2] = Random.Range(0, reel[2].Length/2)*2;
			if(reel_index[2] != 0 && reel_index[1] != 0 && reel_index[0] != 0) reel_index[2] = Random.Range(0, reel[2].Length/2)*2;
		}
		else {
			reel_index[2] = Random.Range(0, reel[2].Length);
		}

		if(spin_count == 0) {
			reel_index[0] = Random.Range(0, 6)*2;
			if(reel_index[0] >= 4) reel_index[0]+=2;
			reel_index[1] = reel_index[0]==0? Random.Range(1, 5)*2 : Random.Range(0, 5)*2;
			if(reel_index[1] >= 2) reel_index[1]+=2;
			if(reel_index[1] >= 8) reel_index[1]+=2;
			reel_index[2] = (reel_index[0]==0||reel_index[1]==0)? Random.Range(1, 5)*2 : 0;
			if(reel_index[2] >= 6) reel_index[2]+=2;
		}
		
		
		for(int i = 0; i < REEL_COUNT; i++) {
			int prevIndex = (reel_index[i]-1+reel[i].Length)%reel[i].Length;
			int nextIndex = (reel_index[i]+1)%reel[i].Length;
			int curIndex = (reel_index[i])%reel[i].Length;
			
			reel_item[i] = new int[3];
			reel_item[i][0] = reel[i][prevIndex];
			reel_item[i][1] = reel[i][curIndex];
			reel_item[i][2] = reel[i][nextIndex];
		}

		int currentBonusIndex = Random.Range(0, bonus.Length);
		if(bonus[currentBonusIndex] > 5) currentBonusIndex = Random.Range(0, bonus.Length);


		payline_win = new int[PAYLINES][];

		getWin(reel_item, line, bet, bonus[currentBonusIndex]);

		if(win_type[0] < 100 && win_type[0] > 1) {
			if(reel_item[0][paylines[0][0]] == 1 || reel_item[1][paylines[0][1]] == 1 || reel_item[2][paylines[0][2]] == 1) {
				bonus_index = currentBonusIndex;
				isBonusAvailable = true;
			}
		}
		
		spinReels();
	}

	private void getWin(int[][] reel_item, int payline, int bet, int multiplier) {
		win_type = new int[payline];
		for(int p = 0; p<payline; p++) {
			payline_win[p] = new int[REEL_COUNT];
			int win = 0;
			int[] item = new int[3] {reel_item[0][paylines[p][0]], reel_item[1][paylines[p][1]], reel_item[2][paylines[p][2]]};
			//7 Bar BBB
			if (item[0] == 1 && item[1] == 1 && item[2] == 1) {
				win = 3000 * bet;
				win_type[p] = 1;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//7 Bar BBB
			else if((item[0] == 2 || item[0] == 1) && (item[1] == 2 || item[1] == 1) && (item[2] == 2 || item[2] == 1)) {
				win = 60 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 2;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//Bar BARBAR
			else if((item[0] == 3 || item[0] == 1) && (item[1] == 3 || item[1] == 1) && (item[2] == 3 || item[2] == 1)) {
				win = 50 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 3;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//BAR BarBarBar
			else if((item[0] == 2 || item[0] == 3 || item[0] == 1) && (item[1] == 2 || item[1] == 3 || item[1] == 1) && (item[2] == 2 || item[2] == 3 || item[2] == 1)) {
				win = 40 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 4;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//Melon Melon Melon
			else if((item[0] == 4 || item[0] == 1) && (item[1] == 4 || item[1] == 1) && (item[2] == 4 || item[2] == 1)) {
				win = 30 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 5;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//Grape Grape Grape
			else if((item[0] == 5 || item[0] == 1) && (item[1] == 5 || item[1] == 1) && (item[2] == 5 || item[2] == 1)) {
				win = 20 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 6;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//Bell Bell Bell
			else if((item[0] == 6 || item[0] == 1) && (item[1] == 6 || item[1] == 1) && (item[2] == 6 || item[2] == 1)) {
				win = 10 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 7;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//Cherry Cherry Cherry
			else if((item[0] == 7 || item[0] == 1) && (item[1] == 7 || item[1] == 1) && (item[2] == 7 || item[2] == 1)) {
				win = 10 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 8;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//Any 3 Fruit
			else if((item[0] == 3 || item[0] == 4 || item[0] == 5 || item[0] == 6 || item[0] == 1) && (item[1] == 3 || item[1] == 4 || item[1] == 5 || item[1] == 6 || item[1] == 1) && (item[2] == 3 || item[2] == 4 || item[2] == 5 || item[2] == 6 || item[2] == 1)) {
				win = 5 * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = 9;
				payline_win[p][0] = 1;
				payline_win[p][1] = 1;
				payline_win[p][2] = 1;
			}
			//One or Two Cherry in Any POSITION
			else if(item[0] == 7 || item[1] == 7 || item[2] == 7) {
				int count = (item[0] == 7 ? 1 : 0) + (item[1] == 7 ? 1 : 0)+ (item[2] == 7 ? 1 : 0);
				win = (count == 2 ? 5 : 2) * bet * (item[0] == 1 ? multiplier : 1) * (item[1] == 1 ? multiplier : 1) * (item[2] == 1 ? multiplier : 1);
				win_type[p] = count == 2 ? 10 : 11;
				payline_win[p][0] = (item[0] == 7 || item[0] == 1) ? 1 : 0;
				payline_win[p][1] = (item[1] == 7 || item[1] == 1) ? 1 : 0;
				payline_win[p][2] = (item[2] == 7 || item[2] == 1) ? 1 : 0;
			}
			else {
				win_type[p] = 100;
			}
			this.win += win;
		}
	}
	
	private void spinReels() {
		if(isSound) {
			reelSource.clip = reelSound[Random.Range(0, reelSound.Length)];
			reelSource.Play();
		}
		for(int i = 0; i < REEL_COUNT; i++) {
			GameObject reelObj = GameObject.Find("Reel_"+i);
			reelObj.GetComponent<Reel>().spinReel(0.2f*i);
			reel_status[i] = 1;
		}
		GameObject.Find("Reel_0").GetComponent<Reel>().stopReel(Random.Range(20, 30)*.03f, reel_index[0]);
	}

	private void onReelBroke(int value) {
		int delay = value/10;
		int type = value%10;
		if(type < 2) {
			int speed = Random.Range(5, 8);
			if(type == 1 && speed == 2 && reel_item[0][paylines[0][0]] == 1 && reel_item[1][paylines[0][1]] == 1) {
				speed += Random.Range(20, 30);
			}
			GameObject.Find("Reel_"+(type+1)).GetComponent<Reel>().stopReel((speed+delay)*.03f, reel_index[type+1]);
		}
	}

	private void onReelStopped(int tag) {
		playSound(stopSound);
		reel_status[tag] = 0;
		
		int curTag = 0;
		for(int i = 0; i < REEL_COUNT; i++) {
			if(reel_status[i] == 1) curTag = 1;
		}
		
		if(curTag == 0) {
			if(isSound) {
				reelSource.Stop();
			}
			StartCoroutine(adjustReel(0));
		}
	}

	private IEnumerator adjustReel(int tag) {
		if(tag < REEL_COUNT) {
			if(reel_adjust[tag] < 0) {
				playSound(adjustSound);
				GameObject.Find("Reel_"+tag).GetComponent<Reel>().startAdjust(reel_adjust[tag]);
			}
			else if(reel_adjust[tag] > 0) {
				playSound(adjustSound);
				GameObject.Find("Reel_"+tag).GetComponent<Reel>().startAdjust(reel_adjust[tag]);
			}
			else {
				yield return new WaitForSeconds(.1f);
				StartCoroutine(adjustReel(tag+1));
			}
		}
		else {
			stopSpin();
		}
	}

	private void onReelAdjusted(int tag) {
		StartCoroutine(adjustReel(tag+1));
	}

	private void stopSpin() {
		if(win > 0) {
			isRunLineEffect = true;
			StartCoroutine(runLineEffect(0));

			if(win/bet >= 10 || isBonusAvailable) {
				for(int i = 0; i < REEL_COUNT; i++) {
					GameObject.Find("ReelCover_"+i).GetComponent<Effect>().runEffect("Images/reel_cover_on");
				}
			}

			int winTypeMax = Mathf.Min(win_type);
			if(isBonusAvailable) {
				playSound(bonusResultSound);
				if(isSound) {
					bonusSource.clip = bonusWinSound;
					bonusSource.volume = 1;
					bonusSource.PlayDelayed(1.7f);
				}
				bonusSpin.GetComponent<Blink>().resumeBlink();


				winNumber.GetComponent<Text>().text = "BO,NUS";
				winNumber.GetComponent<TextAnimation>().StartBlink(winNumber.GetComponent<Text>(), 1f, 0);

				

				
				show = new GameObject();
				show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_spinbonus");
				show.GetComponent<Image>().SetNativeSize();
				show.transform.SetParent(gameView.transform, false);
				show.transform.localScale = Vector3.zero;
				timerEffect = 0;
				isRunEffect = true;


				GameObject.Find("BonusCover").GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0);
				GameObject bonusFrameObj = GameObject.Find("BonusFrame");
				if(bonusFrameObj != null) {
					bonusFrameObj.GetComponent<Image>().color = Color.white;
					bonusFrameObj.GetComponent<SpriteAnimation>().Play(7, false);
				}


				isBonusReadyToSpin = true;
			}
			else {
				playSound(winSound, .3f);
				updateResult();
				if(winTypeMax==1) {
					show = new GameObject();
					show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_super");
					show.GetComponent<Image>().SetNativeSize();
					show.transform.SetParent(gameView.transform, false);
					show.transform.localScale = Vector3.zero;
					timerEffect = 0;
					isRunEffect = true;
				}
				else if(winTypeMax==2||winTypeMax==3||winTypeMax==4) {
					show = new GameObject();
					show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_unicorn");
					show.GetComponent<Image>().SetNativeSize();
					show.transform.SetParent(gameView.transform, false);
					show.transform.localScale = Vector3.zero;
					timerEffect = 0;
					isRunEffect = true;
				}
				else if(winTypeMax==5||winTypeMax==6||winTypeMax==7) {
					show = new GameObject();
					show.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_awesome");
					show.GetComponent<Image>().SetNativeSize();
					show.transform.SetParent(gameView.transform, false);
					show.transform.localScale = Vector3.zero;
					timerEffect = 0;
					isRunEffect = true;
				}
			}
		}
		else {
			isSpinning = false;
			updateResult();
		}
	}
	
	private IEnumerator runLineEffect(int payline) {
		if(isRunLineEffect) {
			if(payline_win[payline][0] > 0 || payline_win[payline][1] > 0 || payline_win[payline][2] > 0) {
				((GameObject)paylineImages[payline]).GetComponent<Image>().color = new Color(1, 1, 1, 1);
				((GameObject)paylineImages[payline]).transform.SetAsLastSibling();
				for(int i = 0; i < REEL_COUNT; i++) {
					if(payline_win[payline][i] > 0) {
						GameObject.Find("Reel_"+i).GetComponent<Reel>().runEffect(paylines[payline][i]-1);
					}
				}
				yield return new WaitForSeconds(.5f);
				((GameObject)paylineImages[payline]).GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
				StartCoroutine(runLineEffect((payline+1)%PAYLINES));
			}
			else {
				StartCoroutine(runLineEffect((payline+1)%PAYLINES));
			}
		}
		else {
			yield break;
		}
	}

	private void onBonusSpin() {
		playSound(buttonSound);

		if(!isBonusReadyToSpin) return;

		if(isSound) {
			reelSource.clip = bonusSound;
			reelSource.Play();
			bonusSource.volume = 0.3f;
		}
		
		isBonusReadyToSpin = false;
		bonusSpin.GetComponent<Blink>().pauseBlink();

		GameObject.Find("Bonus").GetComponent<Bonus>().spinBonus(Random.Range(2f, 5f), bonus_index);
	}

	private void onBonusStopped() {
		if(isSound) {
			reelSource.Stop();
		}
		GameObject.Find("Bonus").GetComponent<Bonus>().runEffect(0);
		playSound(bonusResultSound);
		updateResult();
	}

	private void onNumberAnimationEnded() {

		if(isSpinning) {
			isSpinning = false;
			isRunLineEffect = false;
			GameObject.Find("Bonus").GetComponent<Bonus>().stopEffect(0);
			if(isSound) {
				bonusSource.volume = 1;
			}
			int deal_5_star = Random.Range(0, 100);
			if(deal_5_star < 5 && !isReview && spin_count > 30) {
				Utilities.PopupAlert("Review", "Are your enjoying 'Titan Slots'? Please rate and review 'Titan Slots'!", "Later", "Review", "Review");
			}
		}
	}

	private void updateResult() {
		credit += win;
		creditNumber.GetComponent<Number>().SetNumberWithAnimation(credit);
		winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", win);
		winNumber.GetComponent<TextAnimation>().PauseBlink();

		SecurityPlayerPrefs.SetInt("Credit", credit);
		SecurityPlayerPrefs.SetInt("Bet", bet);
		SecurityPlayerPrefs.SetInt("WinAll", SecurityPlayerPrefs.GetInt("WinAll", 0)+win);
		SecurityPlayerPrefs.SetInt("SpinCount", SecurityPlayerPrefs.GetInt("SpinCount", 0)+1);
		SecurityPlayerPrefs.SetString("Reel", string.Empty+(reel_index[0]-reel_adjust[0])+"|"+(reel_index[1]-reel_adjust[1])+"|"+(reel_index[2]-reel_adjust[2]));

		int winAll = SecurityPlayerPrefs.GetInt("WinAll", win);
		if(win > 0) {
			for(int i = 0; i < win_type.Length; i++) {
				if(win_type[i] <= achievementID.Length) Social.ReportProgress(achievementID[win_type[i]-1], 100.0, (bool success) => { });	
			}
			
			Social.ReportScore (winAll, GPGSIds.leaderboard, (bool success) => {
				if(success) Debug.Log("ReportScore: Success");
				else Debug.Log("ReportScore: Fail");
			});
			
			if(isBonusAvailable) {
				if(achievementBonusID.ContainsKey(bonus[bonus_index])) {
					Social.ReportProgress(achievementBonusID[bonus[bonus_index]], 100.0, (bool success) => { });
				}
			}
		}
	}

	private void onMaxBet() {
		if(isSpinning) return;
		playSound(buttonSound);
		if (credit <= 0) {
			if(!isFreeView) {
				onFreeCredits();
			}
			return;
		}

		bet = Mathf.Min(MAXBET, credit);
		betNumber.GetComponent<Text>().text = string.Empty+bet;

		startSpin();
	}

	private void onBetOne() {
		if(isSpinning) return;
		playSound(buttonSound);
		bet = 1 + bet%MAXBET;
		betNumber.GetComponent<Text>().text = string.Empty+bet;
	}

	private IEnumerator highlightLine(int lines) {
		for(int i = 0; i < lines; i++) {
			((GameObject)paylineImages[i]).GetComponent<Image>().color = new Color(1, 1, 1, 1);
			((GameObject)paylineImages[i]).transform.SetAsLastSibling();
		}
		for(int i = lines; i < paylineImages.Count; i++) {
			((GameObject)paylineImages[i]).GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
		}
		yield return new WaitForSeconds(.3f);
		for(int i = 0; i < lines; i++) {
			((GameObject)paylineImages[i]).GetComponent<Image>().color = new Color(1, 1, 1, 0.3f);
		}
	}

	private void onCompany() {
		playSound(buttonSound);
		#if UNITY_ANDROID
		Application.OpenURL(DEVELOPER_URL_ANDROID);
		#else
		Application.OpenURL(DEVELOPER_URL_IOS);
		#endif
	}

	private void onNoAd() {
		playSound(buttonSound);
		Debug.Log("onNoAD");
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
		}
	}
	
	public void ResultBuyItem(string strResult) {
		if( strResult.Equals("faileIAP") ) {
			Debug.Log("IAP failed.");
		}
		else if( strResult.Equals("cancelIAP") ) {
			Debug.Log("IAP cancled.");
		}
		else {
			isNoAD = true;
			SecurityPlayerPrefs.SetString("isNoAD", isNoAD.ToString());
		}
	}

	private void onRestore() {
		playSound(buttonSound);
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			
		}
	}
	
	public void ResultRestoreItem(string strRestoreItemId) {
		if (strRestoreItemId == "com.midalio.titan.iap.noad")	{
			Debug.Log("Restore completed.");
			isNoAD = true;
			SecurityPlayerPrefs.SetString("isNoAD", isNoAD.ToString());
		}
		else{
			Debug.Log("Restore failed.");
		}
	}

	private IEnumerator wwwBannerInfo() {
		string url = CROSS_URL+"&platform="+(Application.platform==RuntimePlatform.IPhonePlayer?"ios":"android")+"&lang="+Language();
		WWW www = new WWW(url);
		yield return www;
		string bannerInfo = www.text;

		string[] bannerInfoArray = bannerInfo.Split('|');
		if(bannerInfoArray.Length >= 2 && bannerInfoArray[0].Length > 0) {
			string imageURL = bannerInfoArray[0];
			bannerLink = bannerInfoArray[1];
			string[] urlArray = imageURL.Split('/');
			string fileName = urlArray[urlArray.Length-1];
			string filePath = bannerCachePath(fileName);

			if(filePath != null && System.IO.File.Exists(filePath)) {
				byte[] fileData = System.IO.File.ReadAllBytes(filePath);
				Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				texture.LoadImage(fileData);
				if(!isBanner)
					showBanner(texture);
			}
			else {
				StartCoroutine(wwwBannerImage(imageURL));
			}
		}
	}

	private IEnumerator wwwBannerImage(string imageUrl) {
		WWW www = new WWW(imageUrl);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) yield break;
		Texture2D texture = www.texture;
		string[] urlArray = imageUrl.Split('/');
		string fileName = urlArray[urlArray.Length-1];
		string filePath = bannerCachePath(fileName);
		if(filePath != null) {
			string suffix = fileName.Substring(fileName.Length-3).ToLower();
			byte[] bytes = suffix.Equals("png") ? texture.EncodeToPNG () : texture.EncodeToJPG();
			System.IO.File.WriteAllBytes(filePath, bytes );
		}
		if(!isBanner)
			showBanner(texture);
	}

	private string bannerCachePath(string fileName) {
		if(fileName.Length == 0 || fileName == "." || fileName == ".." || fileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || fileName.IndexOf('\\') >= 0) {
			return null;
		}
		return Application.temporaryCachePath + "/" + fileName;
	}

	private void showBanner(Texture2D texture) {
		isBanner = true;

		GameObject blackScreenObj = new GameObject("BlackScreen");
		blackScreenObj.AddComponent<Image>().color = new Color(0, 0, 0, 0.3f);
		blackScreenObj.GetComponent<RectTransform>().offsetMin = new Vector2(-W_WIDTH/2, -W_HEIGHT/2);
		blackScreenObj.GetComponent<RectTransform>().offsetMax = new Vector2(W_WIDTH/2, W_HEIGHT/2);
		blackScreenObj.transform.localPosition = new Vector3(0, 0, 0);
		blackScreenObj.transform.SetParent(bannerView.transform, false);

		GameObject bannerObj = new GameObject("Banner");
		Button bannerBtn = bannerObj.AddComponent<Button>();
		Image bannerImg = bannerObj.AddComponent<Image>();
		bannerImg.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector3(0.5f, 0.5f));
		bannerImg.SetNativeSize();
		bannerBtn.image = bannerImg;
		bannerObj.transform.localPosition = new Vector3(0, 0, 0);
		bannerObj.transform.SetParent(bannerView.transform, false);
		bannerBtn.onClick.AddListener(delegate{
			onBannerClick();
		});

		if(texture.width*1.1f > W_WIDTH || texture.height*1.1f > W_HEIGHT) {
			float scale = 1/Mathf.Max(texture.width*1.1f/W_WIDTH, texture.height*1.1f/W_HEIGHT);
			bannerObj.transform.localScale = new Vector3(scale, scale, 1);
		}

		GameObject bannerCloseObj = new GameObject("BannerClose");
		bannerBtn = bannerCloseObj.AddComponent<Button>();
		bannerImg = bannerCloseObj.AddComponent<Image>();
		bannerImg.sprite = Resources.Load<Sprite>("Images/bt_close");
		bannerImg.SetNativeSize();
		bannerBtn.image = bannerImg;
		bannerCloseObj.transform.localPosition = new Vector3(texture.width/2-10, texture.height/2-10, 0);
		bannerCloseObj.transform.SetParent(bannerObj.transform, false);
		bannerBtn.onClick.AddListener(delegate{
			closeBanner();
		});

		SecurityPlayerPrefs.SetString("banner", System.DateTime.UtcNow.ToString());
	}
	private void closeBanner() {
		playSound(buttonSound);
		GameObject blackScreenObj = GameObject.Find("BlackScreen");
		Destroy(blackScreenObj);
		GameObject bannerObj = GameObject.Find("Banner");
		Destroy(bannerObj);
		isBanner = false;
	}
	private void onBannerClick() {
		Application.OpenURL(bannerLink);
		closeBanner();
	}

	private void playSound(AudioClip clip, float volume = 1, float delay = 0) {
		if(isSound) {
			if(delay > 0) {
				audioSource.clip = clip;
				audioSource.PlayDelayed(delay);
			}
			else {
				audioSource.PlayOneShot(clip, volume);
			}
		}
	}

	private void ResultConfirmView(string strResult) {
		if(strResult.Equals("Review")) {
			isReview = true;
			SecurityPlayerPrefs.SetString("isReview", isReview.ToString());
			onReview();
		}
	}


	private void onFreeCredits() {
		Debug.Log("onFreeCredits");
		playSound(buttonSound);
		creditNumber_free.GetComponent<Number>().SetNumber(credit);
		isFreeView = true;
		freeView.transform.localPosition = Vector3.zero;

		if(!isNoAD) {
			GoogleMobileAdsScript ads = gameObject.GetComponent<GoogleMobileAdsScript>();
			if(ads.isActiveAndEnabled) {
				ads.ShowInterstitial();
			}
		}
	}


	private void closeFreeCredits() {
		playSound(buttonSound);
		isFreeView = false;
		freeView.transform.localPosition = new Vector3(-W_WIDTH, 0);

		int deal_5_star = Random.Range(0, 100);
		if(deal_5_star < 5 && !isReview && spin_count > 50) {
			Utilities.PopupAlert("Review", "Are your enjoying 'Titan Slots'? Please rate and review 'Titan Slots'!", "Later", "Review", "Review");
		}
	}

	private void onSetting() {
		Debug.Log("onSetting");
		playSound(buttonSound);
		isInfoView = true;
		infoView.transform.localPosition = Vector3.zero;

		if(!isNoAD) {
			GoogleMobileAdsScript ads = gameObject.GetComponent<GoogleMobileAdsScript>();
			if(ads.isActiveAndEnabled) {
				ads.ShowInterstitial();
			}
		}
	}


	private void closeSetting() {
		playSound(buttonSound);
		isInfoView = false;
		infoView.transform.localPosition = new Vector3(W_WIDTH, 0);

		int deal_5_star = Random.Range(0, 100);
		if(deal_5_star < 5 && !isReview && spin_count > 50) {
			Utilities.PopupAlert("Review", "Are your enjoying 'Titan Slots'? Please rate and review 'Titan Slots'!", "Later", "Review", "Review");
		}
	}

	private void showAlert(string title, string body, string[] button) {

	}
	private void closeAlert() {

	}

	private void getHourly() {
		if (isHourly) {
			playSound(creditSound, 1, 0.1f);
			playSound(buttonSound);
			hourly = System.DateTime.UtcNow.AddHours(4);
			SecurityPlayerPrefs.SetString("hourly", hourly.ToString());
			
			credit += HOURLY_REWARD;

			creditNumber.GetComponent<Number>().SetNumber(credit);
			creditNumber_free.GetComponent<Number>().SetNumber(credit);

			SecurityPlayerPrefs.SetInt("Credit", credit);
			
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;

			GameObject.Find("HourlyObject").GetComponent<Button>().interactable = false;

			updateTimer();
		}
	}
	private void getDaily() {
		if (isDaily) {
			playSound(creditSound, 1, 0.1f);
			playSound(buttonSound);
			daily = System.DateTime.UtcNow.AddDays(1);
			SecurityPlayerPrefs.SetString("daily", daily.ToString());
			
			credit += DAILY_REWARD;

			creditNumber.GetComponent<Number>().SetNumber(credit);
			creditNumber_free.GetComponent<Number>().SetNumber(credit);

			SecurityPlayerPrefs.SetInt("Credit", credit);
			
			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			
			GameObject.Find("DailyObject").GetComponent<Button>().interactable = false;

			updateTimer();
		}
	}
	private void getAdReward() {
		if(isAdTimed) {
			playSound(creditSound, 1, 0.1f);
			ad = System.DateTime.UtcNow.AddMinutes(5);
			SecurityPlayerPrefs.SetString("ad", ad.ToString());
			
			credit += AD_REWARD;
			
			creditNumber.GetComponent<Number>().SetNumber(credit);
			creditNumber_free.GetComponent<Number>().SetNumber(credit);
			
			SecurityPlayerPrefs.SetInt("Credit", credit);
			
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;

			GameObject.Find("RewardAds").GetComponent<Button>().interactable = false;
			
			updateTimer();
		}
	}

	private void onRewardAds() {
		playSound(buttonSound);
		if (Advertisement.IsReady("rewardedVideo")) {
			Debug.Log("Advertisement.IsReady");
			ShowOptions options = new ShowOptions {
				resultCallback = HandleShowResult
			};
			Advertisement.Show("rewardedVideo", options);
		}
	}
	
	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			getAdReward();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	private void onLeaderBoard() {
		Debug.Log("onLeaderBoard");
		playSound(buttonSound);
		if(!Social.localUser.authenticated) Social.localUser.Authenticate(HandleAuthenticated);
		#if UNITY_IOS || UNITY_TVOS
		Social.ShowLeaderboardUI();
		#elif UNITY_ANDROID 
		PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.leaderboard);
		#endif
	}

	private void onAchievement() {
		Debug.Log("onAchievement");
		playSound(buttonSound);
		if(!Social.localUser.authenticated) Social.localUser.Authenticate(HandleAuthenticated);
		Social.ShowAchievementsUI();
	}

	private void onReview() {
		playSound(buttonSound);
		#if UNITY_ANDROID
		Application.OpenURL(REVIEW_URL_ANDROID);
		#else
		Application.OpenURL(REVIEW_URL_IOS);
		#endif
	}

	private void onChangeSoundSetting() {
		isSound = !isSound;

		GameObject soundButton = GameObject.Find("soundButton");
		soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_"+(isSound?"on":"off"));
		soundButton = GameObject.Find("soundButton_inner");
		soundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Images/Main/bt_sound_"+(isSound?"on":"off"));

		SecurityPlayerPrefs.SetString("isSound", isSound.ToString());
		playSound(buttonSound);
		if(isSound) {
			reelSource.Play();
		}
		else {
			reelSource.Stop();
		}
	}
	private void updateTimer() {
		ticks = System.DateTime.UtcNow.Ticks;

		if(!isHourly) {
			if(hourly.Ticks-ticks < 0) {
				hourlyText.enabled = false;
				hourlyGetText.enabled = true;
				isHourly = true;
				GameObject.Find("HourlyObject").GetComponent<Button>().interactable = true;

				freeCredit.GetComponent<Blink>().resumeBlink();
			}
			else {
				System.TimeSpan t = new System.TimeSpan(hourly.Ticks-ticks);
				hourlyText.text = string.Empty+t.ToString().Substring(0,8);
			}
		}
		
		if(!isDaily) {
			if(daily.Ticks-ticks < 0) {
				dailyText.enabled = false;
				dailyGetText.enabled = true;
				isDaily = true;
				GameObject.Find("DailyObject").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
			}
			else {
				System.TimeSpan t = new System.TimeSpan(daily.Ticks-ticks);
				dailyText.text = string.Empty+t.ToString().Substring(0,8);
			}
		}


		if(!isAdTimed) {
			if(ad.Ticks-ticks < 0) {
				adText.enabled = false;
				adWatchText.enabled = true;
				GameObject.Find("RewardAds").GetComponent<Button>().interactable = true;
				freeCredit.GetComponent<Blink>().resumeBlink();
				
				isAdTimed = true;
			}
			else {
				System.TimeSpan t = new System.TimeSpan(ad.Ticks-ticks);
				adText.text = "Next ad in "+t.ToString().Substring(3,5);
			}
		}
	}

	void Update() {
		if(!isHourly || !isDaily || !isAdTimed) {
			if(ticks/10000000 < System.DateTime.UtcNow.Ticks/10000000) {
				updateTimer();
			}
		}
		if(!isHourly && !isDaily && !isAdTimed) {
			freeCredit.GetComponent<Blink>().pauseBlink();
		}

		//effect
		if(isRunEffect) {
			if(timerEffect > 2) {
				DestroyImmediate(show);
				isRunEffect = false;
			}
			else {
				timerEffect += Time.deltaTime;
				float scale = Mathf.Min(1, 2*(1-Mathf.Abs(timerEffect-1)));
				show.transform.localScale = Vector3.one * scale;
			}
		}
	}

	private void OnApplicationPause(bool paused) {
		if (paused) {
			if(hourly > System.DateTime.UtcNow) {
				int notification_id = 1;
				System.TimeSpan delay = hourly-System.DateTime.UtcNow;
				Utilities.SendNotification(notification_id, (System.Int64)delay.TotalSeconds, PROJECT_NAME, "Wonderful! Free Credits are now available on ☼Titan Slots!");
			}
			if(daily > System.DateTime.UtcNow) {
				int notification_id = 2;
				System.TimeSpan delay = daily-System.DateTime.UtcNow;
				Utilities.SendNotification(notification_id, (System.Int64)delay.TotalSeconds, PROJECT_NAME, "Execellent! "+DAILY_REWARD+" Free Credits are now available on ☼Titan Slots!");
			}
			
			Utilities.SendNotification(3, 3*24*60*60, PROJECT_NAME, "Come back to Titan Slots and Get Super Multiplied Wins! ");
			Utilities.SendNotification(4, 7*24*60*60, PROJECT_NAME, "You're missing FREE CREDITS and a chance of BIG WIN!");
			Utilities.SendNotification(5, (System.Int64)(15.625f*24*60*60), PROJECT_NAME, "Let's enjoy lucky with Titan Slots!");
			
			//Monthly
			Utilities.SendNotification(6, 30*24*60*60, PROJECT_NAME, "Hey! Titan Slots is waiting for your BIG WIN!!");
			Utilities.SendNotification(7, 60*24*60*60, PROJECT_NAME, "Just SPIN and get REWARDS on Titan Slots!!");
			Utilities.SendNotification(8, 90*24*60*60, PROJECT_NAME, "Come & check your LEADERBOARD RANK now! FREE CREDITS are ready!");
			
			ArrayList eventSet = new ArrayList();
			
			//YEAR
			eventSet.Add("101|xxxx-01-01|Lucky New Year with Titan Slots!!");
			
			//HOLIDAY
		  	eventSet.Add("102|xxxx-02-14|Happy Valentine's Day! Come back & Enjoy Titan Slots!");
			eventSet.Add("103|xxxx-03-17|Titan Slots is a perfect game to celebrate St. Patrick's Day!");
			eventSet.Add("104|xxxx-07-04|Play Titan Slots and celebrate this Independence Day!");
			eventSet.Add("105|xxxx-10-31|Titan Slots wishes scary BIG win in this Halloween!");
			eventSet.Add("106|xxxx-12-24|Merry Christmas!! Let's make a big win with Titan Slots!");
			eventSet.Add("107|xxxx-12-25|We hope your Christmas be lucky with Titan Slots!!");
			
			eventSet.Add("163|2016-05-08|Happy Mother's Day!! Let's make big luck with Titan Slots!");
			eventSet.Add("164|2016-06-19|Happy Father's Day!! Your dream will come true with Titan Slots!");
			
			eventSet.Add("165|2016-11-24|Happy Thanksgiving! Come and play Titan Slots!");
			eventSet.Add("166|2016-11-25|Enjoy a successful Black Friday shopping with Titan Slots!");
			
			eventSet.Add("171|2017-01-28|Happy New Lunar Year with Titan Slots!!");
			eventSet.Add("172|2017-04-16|Happy Easter! Now open and play Titan Slots!!");
			eventSet.Add("173|2017-05-14|Happy Mother's Day!! Let's make big luck with Titan Slots!");
			eventSet.Add("174|2017-06-18|Happy Father's Day!! Your dream will come true with Titan Slots!");
			eventSet.Add("175|2017-11-23|Happy Thanksgiving! Come and play Titan Slots!");
			eventSet.Add("176|2017-11-24|Enjoy a successful Black Friday shopping with Titan Slots!");

			eventSet.Add("181|2018-02-16|Happy New Lunar Year with Titan Slots!!");
			eventSet.Add("182|2018-04-01|Happy Easter! Now open and play Titan Slots!!");
			
			foreach(object item in eventSet) {
				string str = item.ToString();
				string[] items = str.Split('|');
				
				if(items.Length != 3) {
					continue;
				}
				
				string content = items[2];
				int notification_id = int.Parse(items[0]);
				System.DateTime notificationTime;
				
				if(items[1].Contains("xxxx")) {
					notificationTime = System.DateTime.Parse(items[1].Replace("xxxx", ""+System.DateTime.Now.Year)).AddHours(Random.Range(12, 21));
					if(notificationTime.DayOfYear < System.DateTime.Now.DayOfYear) {
						notificationTime = notificationTime.AddYears(1);
					}
				}
				else {
					notificationTime = System.DateTime.Parse(items[1]).AddHours(Random.Range(12, 21));
					if(notificationTime < System.DateTime.Now) {
						continue;
					}
				}
				
				System.TimeSpan delay = notificationTime-System.DateTime.Now;
				Utilities.SendNotification(notification_id, (System.Int64)delay.TotalSeconds, PROJECT_NAME, content);
			}
		}
		else {
			Utilities.CancelNotification(1);
			Utilities.CancelNotification(2);
		}

		if (paused) {
			
		}
		else {
			string bannerTime = SecurityPlayerPrefs.GetString("banner", string.Empty);
			if(bannerTime.CompareTo(string.Empty) == 0) {
				bannerTime = System.DateTime.UtcNow.ToString();
				SecurityPlayerPrefs.SetString("banner", bannerTime);
			}
			
			System.DateTime bannerResume = System.DateTime.Parse(bannerTime);
			if(bannerResume.AddHours(4).CompareTo(System.DateTime.UtcNow) < 0) {
				StartCoroutine(wwwBannerInfo());
			}
		}
	}

	private string Language() {
		SystemLanguage lang = Application.systemLanguage;
		if(lang == SystemLanguage.ChineseSimplified || lang == SystemLanguage.Chinese) {
			return "zh";
		}
		else if(lang == SystemLanguage.Korean) {
			return "ko";
		}
		else if(lang == SystemLanguage.Japanese) {
			return "ja";
		}
		else if(lang == SystemLanguage.ChineseTraditional) {
			return "tw";
		}
		else if(lang == SystemLanguage.Vietnamese) {
			return "vi";
		}
		else if(lang == SystemLanguage.Thai) {
			return "th";
		}
		else if(lang == SystemLanguage.Indonesian) {
			return "id";
		}
		else if(lang == SystemLanguage.Arabic) {
			return "ar";
		}
		else if(lang == SystemLanguage.French) {
			return "fr";
		}
		else if(lang == SystemLanguage.German) {
			return "de";
		}
		else if(lang == SystemLanguage.Portuguese) {
			return "pt";
		}
		else if(lang == SystemLanguage.Russian) {
			return "ru";
		}
		else if(lang == SystemLanguage.Spanish) {
			return "es";
		}
		else if(lang == SystemLanguage.Italian) {
			return "it";
		}
		else if(lang == SystemLanguage.Turkish) {
			return "tr";
		}
		else {
			return "en";
		}
	}

//	Unityads


	[SerializeField]
	private string iosGameId;
	[SerializeField]
	private string androidGameId;
	[SerializeField]
	private bool enableTestMode;
}

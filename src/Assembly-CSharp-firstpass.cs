/*
 * Keeps saved progress flags and runs the in-app purchase flow for an Android build of a Unity
 * game. WRText stores seven flags as "0"/"1" lines in a text file under the persistent data path
 * and rewrites the whole file on each SetInfo. WX_ZFB_PayManager calls Java methods on the current
 * Android activity to read the app version, start payments and query orders, and forwards payment
 * results to a registered GameObject by SendMessage. WX_ZFB_payPanel reads prices and descriptions
 * from PayManager's static tables, so PayManager.Start must have filled them first. PayManager
 * routes purchases through a PayBase and grants the reward for each product ID in OnBuy, while
 * otherInfo loads localized text from a JSON resource.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using System.IO;
using UnityEngine.UI;
using LitJson;

public class WRText : MonoBehaviour
{
    /// <summary>
    /// In-memory copy of the file's lines as strings; the index passed to GetInfo and SetInfo is
    /// the line number, starting at 0.
    /// </summary>
    private ArrayList infoall;

    public GUISkin skin;

    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static WRText instance;
    void Start()
    {
        instance = this;
        string filePath = Application.persistentDataPath + "//MyData.txt";
        FileInfo fileInfo = new FileInfo(filePath);
        // CreateFile appends one line per call, so these seven calls on a missing file give seven
        // "0" lines (indices 0 to 6), matching the seven-step loop in SetInfo.
        if (!fileInfo.Exists)
        {
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
            CreateFile(Application.persistentDataPath, "MyData.txt", "0");
        }
        // LoadFile returns null when the file cannot be opened, in which case infoall is null.
        infoall = LoadFile(Application.persistentDataPath, "MyData.txt");
    }

    public bool GetInfo(int index)
    {
        infoall = LoadFile(Application.persistentDataPath, "MyData.txt");
        if ((string)infoall[index] == "1")
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void SetInfo(int index)
    {
        // The old file has to go first because CreateFile only creates or appends; without the
        // delete the seven new lines would follow the old ones.
        DeleteFile(Application.persistentDataPath, "MyData.txt");
        infoall[index] = "1";
        bool one = false;
        bool two = false;
        bool thr = false;
        bool fou = false;
        for (int i = 0; i < 7; i++)
        {
            if (i == 2 && (string)infoall[2] == "1")
            {
                one = true;
            }
            if (i == 3 && (string)infoall[3] == "1")
            {
                two = true;
            }
            if (i == 4 && (string)infoall[4] == "1")
            {
                thr = true;
            }
            if (i == 5 && (string)infoall[5] == "1")
            {
                fou = true;
            }

            if (i == index)
            {
                CreateFile(Application.persistentDataPath, "MyData.txt", "1");
                infoall[i] = "1";
            }
            else if (i == 6)
            {
                if (one == true && two == true && thr == true && fou == true)
                {
                    CreateFile(Application.persistentDataPath, "MyData.txt", "1");
                }
                else
                {
                    CreateFile(Application.persistentDataPath, "MyData.txt", "0");
                }
            }
            else
            {
                CreateFile(Application.persistentDataPath, "MyData.txt", (string)infoall[i]);
            }
        }
    }

    private void GetAllCJ()
    {
        // The loop stops at Count - 3, so with the seven-line file it checks indices 2, 3 and 4;
        // any "0" among them ends the method without setting index 5.
        for (int i = 2; i < infoall.Count - 2; i++)
        {
            if ((string)infoall[i] == "0")
            {
                return;
            }
        }
        instance.SetInfo(5);
    }

    /// <summary>
    /// Creates the file on the first call and appends afterwards; each call adds exactly one line,
    /// so the order of calls is the order of lines in the file.
    /// </summary>
    private void CreateFile(string path, string name, string info)
    {
        StreamWriter sw;
        FileInfo file = new FileInfo(path + "//" + name);
        if (!file.Exists)
        {
            sw = file.CreateText();
        }
        else
        {
            sw = file.AppendText();
        }
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }

    private ArrayList LoadFile(string path, string name)
    {
        // Any failure to open is caught and turned into a null return, not an empty list;
        // otherwise every line is read into a new ArrayList.
        StreamReader sr = null;
        try
        {
            sr = System.IO.File.OpenText(path + "//" + name);
        }
        catch (System.Exception)
        {
            return null;
        }
        string line;
        ArrayList arrlist = new ArrayList();
        while ((line = sr.ReadLine()) != null)
        {
            arrlist.Add(line);
        }
        sr.Close();
        sr.Dispose();
        return arrlist;
    }

    private void DeleteFile(string path, string name)
    {
        // File.Delete does not throw when the file is absent.
        File.Delete(path + "//" + name);
    }
}
public class WX_ZFB_PayManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, or created on demand by GetInstance; the object survives scene loads through
    /// DontDestroyOnLoad.
    /// </summary>
    private static WX_ZFB_PayManager Instance;
    /// <summary>
    /// CallBOBJ, CbSuccessMethod and CbFailMethod are filled by UsePayManager and are the targets
    /// of every forwarded payment result.
    /// </summary>
    GameObject CallBOBJ;
    public int Version;
    public int NewVersion;
    private string CbSuccessMethod;
    private string CbFailMethod;
    /// <summary>
    /// Remembered by BuyProduct so that PayResult_WX can report which product was bought.
    /// </summary>
    private string payProductID = string.Empty;
    private void Awake()
    {
        Instance = this;
        GameObject.DontDestroyOnLoad(gameObject);
        // With GameManager.是否是审核包 set, the instance is still registered and kept, but no version
        // request is made.
        if (GameManager.是否是审核包)
        {
            return;
        }
        getVersion();
    }

    public static WX_ZFB_PayManager GetInstance()
    {
        // AddComponent runs Awake at once, so the new object also becomes Instance, is kept across
        // scenes and requests the version unless 是否是审核包 is set.
        if (Instance == null)
        {
            GameObject m_MobReward = new GameObject();
            m_MobReward.name = "WX_ZFB_PayManager";
            Instance = m_MobReward.AddComponent(typeof(WX_ZFB_PayManager)) as WX_ZFB_PayManager;
        }
        return Instance;
    }
    /// <summary>
    /// Filled from the second line of the remote text file in UploadConfig.
    /// </summary>
    public string updataURL;
    private void checkVersion()
    {
        StartCoroutine(UploadConfig());
    }

    IEnumerator UploadConfig()
    {
        // The time-based value goes into the query string so that each request URL differs.
        string random = System.DateTime.Now.ToString("yyyymmddhhmmss");
        string uploadURL = GameManager.updataURL + "/" + GameManager.GameID + ".txt?v=" + random;
        WWW myData = new WWW(uploadURL);
        yield return myData;
        if (!string.IsNullOrEmpty(myData.error))//加载报错。加载成功error是null
        {
            print(myData.error);
        }
        else
        {
            // The first line must be an integer version and the second is kept as updataURL;
            // int.Parse allows trailing whitespace such as '\r', and a reply with fewer than two
            // lines throws at tempS[1] after NewVersion is already set.
            string[] tempS = myData.text.Split('\n');

            NewVersion = int.Parse(tempS[0]);
            updataURL = tempS[1];

            // Example: Version 3 and a first line of "4" load the update panel under
            // Canvas_ui/Root; "3" does nothing.
            if (NewVersion > Version)
            {
                PanelManager.GetInstance().LoadOther("Prefabs/public/upDataPanel", GameObject.Find("Canvas_ui/Root").transform);
            }
        }
    }

    public void UsePayManager(GameObject cbOBJ, string successMethod, string FailMethod)
    {
        // Must be called before a purchase: PayFail and PayResult_WX forward nothing while
        // CallBOBJ is null.
        CallBOBJ = cbOBJ;
        CbSuccessMethod = successMethod;
        CbFailMethod = FailMethod;
    }

    /// <summary>
    /// 获取系统版本号
    /// </summary>
    private void getVersion()
    {
        // Asks the current activity through the UnityPlayer class; this method returns nothing
        // itself.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getVersion");
    }

    public void onReqGetVersion(string Version)
    {
        // Parses the version and only then starts the remote check; a non-numeric value is
        // swallowed by the empty catch, so no check starts.
        try
        {
            this.Version = int.Parse(Version);
            checkVersion();

        }
        catch
        {

        }

    }

    /// <summary>
    /// 购买商品。InAppPay
    /// </summary>
    /// <param name="productID"></param>
    public void BuyProduct(string type, string productID, float price, string boby = "")
    {

        // Stored before routing; "WX" and "ZFB" start a payment, and any other type stores the ID
        // but starts nothing.
        payProductID = productID;
        if (type == "WX")
        {
            _PayWX(productID, price);
        }
        else if (type == "ZFB")
        {
            _PayZFB(productID, price, boby);
        }
    }


    private string GetProductBoby(string productID)
    {
        // Only "XX" has a fixed description; every other ID is used as its own description.
        switch (productID)
        {
            case "XX":
                return "超级大礼包";
            default:
                return productID;
        }
    }
    /// <summary>
    /// 支付回调。如果是支付失败则调用
    /// </summary>
    /// <param name="info">Info.</param>
    public void PayFail(string info)
    {
        if (CallBOBJ != null)
        {
            // The failure text, such as "支付取消" or "支付失败", is passed as the message argument.
            CallBOBJ.SendMessage(CbFailMethod, info);
        }
    }

    private void _PayWX(string productID, float price)
    {
        string productBoby = GetProductBoby(productID);
        // The price is scaled by 100 before being sent as text, e.g. 6 becomes "600".
        float priceFen = price * 100;

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("getPayWeiXin", productBoby, priceFen + string.Empty);
    }
    /// <summary>
    /// 微信支付结果。
    /// </summary>
    /// <param name="info">Info.</param>
    public void PayResult_WX(string info)
    {
        // "SUCCESS" sends payProductID to the success method, "NOTPAY" and "PAYERROR" go through
        // PayFail with different texts, and any other string is ignored.
        if (info == "SUCCESS")
        {
            print(payProductID + "  购买成功！");
            if (CallBOBJ != null)
            {
                CallBOBJ.SendMessage(CbSuccessMethod, payProductID);
            }

        }
        else if (info == "NOTPAY")
        {
            PayFail("支付取消");
        }
        else if (info == "PAYERROR")
        {
            PayFail("支付失败");
        }
    }

    private void _PayZFB(string productID, float price, string productBoby)
    {

        // An empty description falls back to the product ID; the price is sent unscaled, e.g. 6 as
        // "6".
        if (productBoby == string.Empty)
        {
            productBoby = productID;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call<string>("Alipay", productBoby, productID, price + string.Empty);
    }
    /// <summary>
    /// 支付宝支付结果。
    /// </summary>
    /// <param name="info">Info.</param>
    public void PayResult_ZFB(string info)
    {
        if (CallBOBJ != null)
        {
            // Forwards the result text itself, not payProductID, to the success method whatever
            // its content.
            CallBOBJ.SendMessage(CbSuccessMethod, info);
        }
    }

    private void Update()
    {

    }

    void OnApplicationFocus(bool hasFocus)
    {
        if (GameManager.是否是审核包)
        {
            return;
        }
        // 当应用获得或失去输入焦点时，都会触发此函数
        if (!hasFocus)
        {
            // Losing focus is ignored; each regain of focus asks the activity for reqOrderQuery.
            return;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("reqOrderQuery");
    }

    public void printLog(string log)
    {
        print(log);
    }

}
public class WX_ZFB_payPanel : MonoBehaviour
{
    /// <summary>
    /// The panel opens with a 0.4 s scale-in on root, and every registered target, including the
    /// panel itself and its background, goes through Click.
    /// </summary>
    private Transform root;
    private Transform WXBtn;
    private Transform ZFBBtn;
    private Transform bg;
    private Transform closeBtn;
    private Text productBoby;
    private string productID;
    /// <summary>
    /// Set by Close so that clicks during the 0.4 s close tween are ignored.
    /// </summary>
    private bool isclose;
    private void Awake()
    {
        root = transform.Find("root");
        productBoby = root.Find("tt").GetComponent<Text>();
        WXBtn = root.Find("WXBtn");
        ZFBBtn = root.Find("ZFBBtn");
        bg = root.Find("bg");
        closeBtn = root.Find("closeBtn");
        root.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.OutBack);
        NewEventInterface.AddOnEvent(WXBtn, Click);
        NewEventInterface.AddOnEvent(ZFBBtn, Click);
        NewEventInterface.AddOnEvent(transform, Click);
        NewEventInterface.AddOnEvent(bg, Click);
        NewEventInterface.AddOnEvent(closeBtn, Click);
    }

    public void SetpayItem(string productID)
    {
        this.productID = productID;
        // Must be called before any button press, since Click indexes PayManager's tables by
        // productID; an unknown ID throws KeyNotFoundException. Example: price 6 shows as "… 6 元".
        productBoby.text = "购买信息：" + PayManager.productBoby[productID] + " " + PayManager.productPrice[productID] + " 元";
    }

    private void Click(Transform tr)
    {
        if (isclose)
        {
            return;
        }
        // Targets other than the two pay buttons, such as bg or closeBtn, skip both branches and
        // only close the panel.
        if (tr == WXBtn)
        {
            GameManager.GetInstance().showWaiting(30);
            WX_ZFB_PayManager.GetInstance().BuyProduct("WX", productID, PayManager.productPrice[productID]);
        }
        else if (tr == ZFBBtn)
        {
            GameManager.GetInstance().showWaiting(30);
            // The body sent on this route is the product description, then "--", then
            // GameManager.GameID.
            WX_ZFB_PayManager.GetInstance().BuyProduct("ZFB", productID, PayManager.productPrice[productID], PayManager.productBoby[productID] + "--" + GameManager.GameID);
        }
        Close();
    }
    private void Close()
    {
        isclose = true;
        // Destroying in OnKill removes the panel once the tween ends or is killed.
        root.DOScale(new Vector3(0, 0), 0.4f).SetEase(Ease.InBack).OnKill(() =>
        {
            Destroy(gameObject);
        });
    }
}
public class otherInfo : MonoBehaviour
{
    /// <summary>
    /// Any instance's Awake fills the shared static table once, when it is still empty.
    /// </summary>
    public static otherInfo instance;
    void Awake()
    {
        instance = this;
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }

    public static string getInfo(int gameID)
    {
        string countyr = string.Empty;
        SystemLanguage languge = Application.systemLanguage;
        // All three Chinese language values map to "中国", Japanese to "日本", and any other language
        // to "USA".
        if (languge == SystemLanguage.ChineseSimplified || languge == SystemLanguage.ChineseTraditional || languge == SystemLanguage.Chinese)
        {
            countyr = "中国";
        }
        else if (languge == SystemLanguage.Japanese)
        {
            countyr = "日本";
        }
        else
        {
            countyr = "USA";
        }

        // gameID is turned into a string key so it matches talkID values from the JSON; a missing
        // game or country prints a notice and returns an empty string.
        if (!langhuageDire.ContainsKey(string.Empty + gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--" + gameID);
            return string.Empty;
        }
        if (!langhuageDire[string.Empty + gameID].ContainsKey(countyr))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--" + countyr);
            return string.Empty;
        }
        return langhuageDire[string.Empty + gameID][countyr];
    }

    public static Dictionary<string, Dictionary<string, string>> langhuageDire = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// Each JSON array element gives a country, a talkID and a text; rows are merged so a talkID
    /// collects one text per country, and a later duplicate replaces the earlier text.
    /// </summary>
    void newRead()
    {
        TextAsset file = Resources.Load("Data/OtherInfo") as TextAsset;
        JsonData json = JsonMapper.ToObject(file.text);
        for (int i = 0; i < json.Count; i++)
        {
            Dictionary<string, string> tempDic = new Dictionary<string, string>();
            string countyr = json[i]["国家"].ToString();
            string talkID = json[i]["talkID"].ToString();
            string info = json[i]["info"].ToString();

            tempDic.Add(countyr, info);
            // A row with an empty country ends the whole load at that row, so rows after it are
            // not read.
            if (countyr == string.Empty)
            {
                return;
            }
            if (!langhuageDire.ContainsKey(talkID))
            {
                // tempDic, which already holds this row's entry, becomes the talkID's table only
                // when the talkID is new; otherwise it is dropped.
                langhuageDire.Add(talkID, tempDic);
            }
            else
            {
                if (!langhuageDire[talkID].ContainsKey(countyr))
                {
                    langhuageDire[talkID].Add(countyr, info);
                }
                else
                {
                    langhuageDire[talkID][countyr] = info;
                }
            }


        }
    }
}
public class PayBase : MonoBehaviour
{

    /// <summary>
    /// The default OnBuy and payFail hand off to the PayManager found through GetInstance, while
    /// Buyproduct and Restore do nothing unless overridden.
    /// </summary>
    public virtual void OnBuy(string productName)
    {
        GetInstance<PayManager>.Instance().OnBuy(productName);
    }

    public virtual void init()
    {

    }

    public virtual void initFinish()
    {
        // Sets both static ready flags and persists hasInit = 1, then tells homePanel if one is
        // open.
        PayManager.initFinish = true;
        GameManager.storeInitOk = true;
        PlayerPrefs.SetInt("hasInit", 1);
        if (homePanel.instance != null)
        {
            homePanel.instance.storeIsInitOk();
        }
    }

    public virtual string GetPrice(string productName)
    {
        // Example: ALLTIP has price 25, giving "25 元"; a name missing from the table throws
        // KeyNotFoundException.
        return PayManager.productPrice[productName] + " 元";
    }
    public virtual void payFail(string info)
    {
        GetInstance<PayManager>.Instance().payFail(info);
    }
    public virtual void Buyproduct(string productName)
    {

    }
    public virtual void Restore()
    {

    }

    public virtual void showLog(string info)
    {
        print(info);
    }

}
public class PayManager : MonoBehaviour
{


    private string orldID = string.Empty;


    public PayBase paybase;
    /// <summary>
    /// The tables are static and filled with Add in Start, so running Start on a second PayManager
    /// throws on duplicate keys.
    /// </summary>
    public static Dictionary<string, float> productPrice = new Dictionary<string, float>();
    public static Dictionary<string, string> productBoby = new Dictionary<string, string>();
    /// <summary>
    /// Only five products have a gold amount; the rest have no entry.
    /// </summary>
    public static Dictionary<string, int> GoldS = new Dictionary<string, int>();
    private static Dictionary<string, int> ku;
    public static bool initFinish = false;

    /// <summary>
    /// Constant names and values differ, e.g. TIPS_13 holds "25_tips" and OnBuy grants 25 tips for
    /// it.
    /// </summary>
    public const string ADS = "remove_ad";
    public const string ALLTIP = "all_tips2";
    public const string GOLD30 = "3";
    public const string FRISTPAY = "first_recharge";
    public const string GAMEPASS = "mini_game_pass";
    public const string TIPS_6 = "6_tips";
    public const string TIPS_13 = "25_tips";
    public const string TIPS_30 = "40_tips";

    public const string UNLOCK2 = "unlock_level_2";
    public const string UNLOCK3 = "unlock_level_3";
    public const string UNLOCK4 = "unlock_level_4";
    public const string UNLOCK5 = "unlock_level_5";
    public const string UNLOCK6 = "unlock_level_6";
    public const string UNLOCK7 = "unlock_level_7";
    public const string UNLOCK8 = "unlock_level_8";
    public const string UNLOCK9 = "unlock_level_9";
    public const string UNLOCK10 = "unlock_level_10";


    void Start()
    {
        // The tables are filled before paybase.init runs.
        this.initproductInfo();
        paybase = GetInstance<ZFB_WXPay>.Instance();
        paybase.init();
    }

    private void initproductInfo()
    {
        productPrice.Add(ADS, 1);
        productPrice.Add(ALLTIP, 25);
        productPrice.Add(GOLD30, 6);
        productPrice.Add(GAMEPASS, 1);
        productPrice.Add(FRISTPAY, 1);
        productPrice.Add(TIPS_6, 6);
        productPrice.Add(TIPS_13, 12);
        productPrice.Add(TIPS_30, 18);
        productPrice.Add(UNLOCK2, 1);
        productPrice.Add(UNLOCK3, 1);
        productPrice.Add(UNLOCK4, 1);
        productPrice.Add(UNLOCK5, 1);
        productPrice.Add(UNLOCK6, 1);
        productPrice.Add(UNLOCK7, 1);
        productPrice.Add(UNLOCK8, 1);
        productPrice.Add(UNLOCK9, 1);
        productPrice.Add(UNLOCK10, 1);

        productBoby.Add(ADS, "去除游戏内广告");
        productBoby.Add(ALLTIP, "所有关卡全部提示");
        productBoby.Add(GOLD30, "30个金币");
        productBoby.Add(GAMEPASS, "跳过一个小游戏");
        productBoby.Add(FRISTPAY, "一元首充");
        productBoby.Add(TIPS_6, "12个提示");
        productBoby.Add(TIPS_13, "25个提示");
        productBoby.Add(TIPS_30, "40个提示");
        productBoby.Add(UNLOCK2, "提前解锁第二关");
        productBoby.Add(UNLOCK3, "提前解锁第三关");
        productBoby.Add(UNLOCK4, "提前解锁第四关");
        productBoby.Add(UNLOCK5, "提前解锁第五关");
        productBoby.Add(UNLOCK6, "提前解锁第六关");
        productBoby.Add(UNLOCK7, "提前解锁第七关");
        productBoby.Add(UNLOCK8, "提前解锁第八关");
        productBoby.Add(UNLOCK9, "提前解锁第九关");
        productBoby.Add(UNLOCK10, "提前解锁第十关");

        GoldS.Add(ADS, 0);
        GoldS.Add(ALLTIP, 0);
        GoldS.Add(GOLD30, 30);
        GoldS.Add(GAMEPASS, 0);
        GoldS.Add(FRISTPAY, 15);
    }

    void Update()
    {

    }

    public static string GetProductName(int level)
    {
        // Returns an empty string for every level.
        string pay = string.Empty;

        return pay;
    }

    public void payFail(string info)
    {
        // Informs the GameManager object and shows the text; the cancel text "支付取消", the one
        // PayResult_WX uses for NOTPAY, also opens the SD panel.
        GameObject.Find("GameManager").SendMessage("Failed");
        GameManager.GetInstance().showMessage("提示", info, null);
        if (info == "支付取消")
        {
            GameManager.GetInstance().showSDPanel();
        }
    }

    //获取物品价格
    public string GetPrice(string productName)
    {
        return paybase.GetPrice(productName);
    }

    //购买物品
    public void Buyproduct(string productName)
    {
        // Each purchase records a UTC file-time value; with GameManager.isDbug set, the reward is
        // granted through paybase.OnBuy without any payment.
        orldID = System.DateTime.Now.ToFileTimeUtc().ToString();
        if (GameManager.isDbug)
        {
            paybase.OnBuy(productName);
            return;
        }
        paybase.Buyproduct(productName);
    }

    public void OnBuy(string productName)
    {
        // These two steps run for every product, and an ID without a matching case gets only them.
        GameObject.Find("GameManager").SendMessage("closeWaiting");
        GameManager.GetInstance().showCJ("充值任意金额");

        switch (productName)
        {
            case ALLTIP:
                GameManager.GetInstance().RestoreAds();
                PlayerPrefs.SetInt("allTip", 1);
                if (homePanel.instance == null)
                {
                    GameObject.Find("GameManager").SendMessage("Buyhelp");
                }
                GameManager.GetInstance().SetbuyPageCount();
                break;
            case ADS:
                PlayerPrefs.SetInt("ads", 1);
                GameManager.GetInstance().deleADS();
                GameObject.Find("GameManager").SendMessage("RestoreAds");
                if (NowShowADPanel.instance != null)
                {
                    NowShowADPanel.instance.close();
                }

                break;
            case GOLD30:
                // GOLD30 passes 35 to setGoldCount.
                GameManager.GetInstance().setGoldCount(35);
                if (helpPanel.instance != null)
                {
                    helpPanel.instance.upDataGoldShow();
                }
                break;
            case FRISTPAY:
                GameManager.GetInstance().ChangeTipsCount(6);
                PlayerPrefs.SetInt("firstPay", 1);
                if (storePanel.instances != null)
                {
                    storePanel.instances.heidFirstBuy();
                }
                break;
            case TIPS_6:
                GameManager.GetInstance().ChangeTipsCount(12);
                break;
            case TIPS_13:
                GameManager.GetInstance().ChangeTipsCount(25);
                break;
            case TIPS_30:
                GameManager.GetInstance().ChangeTipsCount(40);
                break;
            case UNLOCK2:
                // Each unlock case unlocks its level and, if LevelPanel1 is open, loads that level
                // straight away.
                GameManager.UnlockLevel(2);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(2);
                }
                break;
            case UNLOCK3:
                GameManager.UnlockLevel(3);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(3);
                }
                break;
            case UNLOCK4:
                GameManager.UnlockLevel(4);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(4);
                }
                break;
            case UNLOCK5:
                GameManager.UnlockLevel(5);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(5);
                }
                break;
            case UNLOCK6:
                GameManager.UnlockLevel(6);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(6);
                }
                break;
            case UNLOCK7:
                GameManager.UnlockLevel(7);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(7);
                }
                break;
            case UNLOCK8:
                GameManager.UnlockLevel(8);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(8);
                }
                break;
            case UNLOCK9:
                GameManager.UnlockLevel(9);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(9);
                }
                break;
            case UNLOCK10:
                GameManager.UnlockLevel(10);
                if (LevelPanel1.instance != null)
                {
                    GameManager.GetInstance().loadLevel(10);
                }
                break;
            case GAMEPASS:
                // The pass is keyed by the current mini-game name; both fields are then cleared,
                // so a second purchase with no mini-game set does nothing.
                if (GameManager.xiaoGame != string.Empty)
                {
                    PlayerPrefs.SetInt("xiaoGamePass" + GameManager.xiaoGame, 1);
                    if (GameManager.xiaoGameTR)
                    {
                        GameManager.xiaoGameTR.GetComponent<baseGuizi>().onOpen();
                    }
                    GameManager.xiaoGame = string.Empty;
                    GameManager.xiaoGameTR = null;
                }
                break;
        }
    }


    public void Restore()
    {
        // Delegates to the back end chosen in Start, which does nothing unless it overrides
        // Restore.
        paybase.Restore();
    }
}

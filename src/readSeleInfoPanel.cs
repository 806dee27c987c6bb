/*
 * Shows a multiple-choice panel with two to four options; a second class loads localized hint
 * texts from a JSON resource. readSeleInfoPanel.showTalk reads option lines of the form
 * "talkID|text", fills the option labels and hides unused buttons. A click records the 1-based
 * choice and starts any follow-up talk through GameManager, then close passes the choice to the
 * callback and destroys the panel. readTipData fills a static table once from Data/config, keyed
 * by game ID, page and a region chosen from the system language, and getInfo reads from it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class readSeleInfoPanel : MonoBehaviour {
	public static readSeleInfoPanel instance;
    private Transform talk;
	private Image talkImage;
	private Transform seleA;
	private Transform seleB;
	private Transform seleC;
	private Transform seleD;
	private Text talkText_A;
	private Text talkText_B;
	private Text talkText_C;
	private Text talkText_D;
	private Text nextText;
	private Text passText;
	private Text pbaiText;


	private int taskIndex;
	private ArrayList talkList;
	private bool isAvatarTalk;
	private bool isOtherTalk;
	private seleOverCallback callB;

    private ArrayList OverTalkID = new ArrayList();
    private ArrayList ShowText = new ArrayList();

    void Awake(){
		init ();
	}

	private bool isinit;
    
    
	/// <summary>
	/// Runs once. The options are the children named "1" to "4" under info, and each sends its
	/// click to SeleClick.
	/// </summary>
	void init(){
		if (isinit)
			return;
		isinit = true;
		instance = this;
		talk = transform.Find ("info");
		talkImage = transform.Find ("info").gameObject.GetComponent<Image> ();
		seleA = talk.Find ("1");
		seleB = talk.Find ("2");
		seleC = talk.Find ("3");
		seleD = talk.Find ("4");
		talkText_A = seleA.Find ("Text").gameObject.GetComponent<Text> ();
		talkText_B = seleB.Find ("Text").gameObject.GetComponent<Text> ();
		talkText_C = seleC.Find ("Text").gameObject.GetComponent<Text> ();
		talkText_D = seleD.Find ("Text").gameObject.GetComponent<Text> ();
		NewEventInterface.AddOnEvent (seleA,SeleClick);
		NewEventInterface.AddOnEvent (seleB,SeleClick);
		NewEventInterface.AddOnEvent (seleC,SeleClick);
		NewEventInterface.AddOnEvent (seleD,SeleClick);
	}


	private void SeleClick(Transform tr){
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		if (tr == seleA) {
			showSele (0);
		} else if (tr == seleB) {
			showSele (1);
		} else if (tr == seleC) {
			showSele (2);
		} else if (tr == seleD) {
			showSele (3);
		}
	}

	/// <summary>
	/// SeleIndex is 1-based, so choosing the third option sets 3. A follow-up talk ID of 0 starts
	/// no talk.
	/// </summary>
	private void showSele(int numb){
		SeleIndex = numb + 1;
        int overID = int.Parse(OverTalkID[numb].ToString());
        if (overID != 0)
        {
            GameManager.GetInstance().showTalk(overID, null, "Canvas_talk/Root");
        }
        close ();
	}
    
   

    public delegate void seleOverCallback(int index);

    public int SeleIndex;

    private int seleNUMB;
	/// <summary>
	/// seleNumb sets how many lines are read: 2 hides the third and fourth options, 3 hides the
	/// fourth, and any other value fills all four labels.
	/// </summary>
	public void showTalk(int talkID ,seleOverCallback CB=null,int seleNumb=4){
        seleNUMB = seleNumb;
        callB = CB;
		init();
		talkList=seleInfos.getTalkList (talkID);
        showSeleData();
        if (seleNumb == 2)
        {
            seleC.gameObject.SetActive(false);
            seleD.gameObject.SetActive(false);
        }
        else if (seleNumb == 3)
        {
            seleD.gameObject.SetActive(false);
        }
    }

    private void showSeleData()
    {
        // The first seleNUMB entries of talkList are split at '|' into parallel lists, so
        // OverTalkID[i] belongs to the option showing ShowText[i].
        for (int i = 0; i < seleNUMB; i++)
        {
            string[] strs = ((string)talkList[i]).Split('|');
            OverTalkID.Add(strs[0]);
            ShowText.Add(strs[1]);
        }

        talkText_A.text = ShowText[0].ToString();
        if (seleNUMB == 2)
        {
            talkText_B.text = ShowText[1].ToString();
        }else if (seleNUMB == 3)
        {
            talkText_B.text = ShowText[1].ToString();
            talkText_C.text = ShowText[2].ToString();
        }
        else
        {
            talkText_B.text = ShowText[1].ToString();
            talkText_C.text = ShowText[2].ToString();
            talkText_D.text = ShowText[3].ToString();
        }
    }

    /// <summary>
    /// Passes the recorded choice, which is 0 if none was chosen, before the panel is destroyed.
    /// </summary>
    public void close(){
        if (callB != null)
        {
            callB(SeleIndex);
		}
		Destroy (this.gameObject);
	}


}




public class readTipData : MonoBehaviour
{
    
    public static readTipData instance;
    /// <summary>
    /// Nested as game ID, then page, then region key, then text, all strings. Because it is static,
    /// every instance shares it.
    /// </summary>
    public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> langhuageDire = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
    void Start()
    {
        instance = this;
        // Loads only while the table is empty, so later instances reuse it.
        if (langhuageDire.Count == 0)
        {
            newRead();
        }
    }

    public static string getInfo(int gameID,int Page)
    {
        string contury = string.Empty;
        // The region key comes from the system language: one key for any Chinese variant, one for
        // Japanese, and a default key for everything else.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                contury = "中国";
                break;
            case SystemLanguage.Japanese:
                contury = "日本";
                break;
            default:
                contury = "美国";
                break;
        }

        // Each missing level prints a message and returns an empty string instead of throwing.
        if (!langhuageDire.ContainsKey(string.Empty +gameID))
        {
            print("当前EXCEl里没有该游戏提示，请添加GameID--"+gameID);
            return string.Empty;
        }
        if (!langhuageDire[string.Empty + gameID].ContainsKey(string.Empty + Page))
        {
            print("当前EXCEl里没有该页提示，请添加Page--" + Page);
            return string.Empty;
        }
        if (!langhuageDire[string.Empty + gameID][string.Empty + Page].ContainsKey(contury))
        {
            print("当前EXCEl里没有该国家提示，请添加Contury--"+ contury);
            return string.Empty;
        }
        return langhuageDire[string.Empty+gameID][string.Empty+Page][contury];
    }
    /// <summary>
    /// Reads the JSON array row by row; each row carries a region, a game ID, a page and a text.
    /// </summary>
    private void newRead()
    {
        TextAsset configAsset = Resources.Load("Data/config") as TextAsset;
        LitJson.JsonData configRows = LitJson.JsonMapper.ToObject(configAsset.text);
        for (int i = 0; i < configRows.Count; i++)
        {
            Dictionary<string, string> dire1 = new Dictionary<string, string>();
            Dictionary<string, Dictionary<string, string>> dire2 = new Dictionary<string, Dictionary<string, string>>();

            string _contury = (configRows[i]["国家"]).ToString();
            string _gameID = (configRows[i]["GameID"]).ToString();
            string _pageID = (configRows[i]["Page"]).ToString();
            string _info = (configRows[i]["info"]).ToString();

            dire1.Add(_contury, _info);
            dire2.Add(_pageID, dire1);

            // The first row with an empty region stops the whole load, so rows after it are never
            // read.
            if (_contury == string.Empty)
            {
                return;
            }
            // A new game ID takes the row's fresh page table whole. Otherwise the row is merged at
            // the first missing level, and a repeated game, page and region overwrites the earlier
            // text.
            if (!langhuageDire.ContainsKey(_gameID))
            {
                langhuageDire.Add(_gameID, dire2);
            }
            else if (!langhuageDire[_gameID].ContainsKey(_pageID))
            {
                langhuageDire[_gameID].Add(_pageID, dire1);
            }
            else if (!langhuageDire[_gameID][_pageID].ContainsKey(_contury))
            {
                langhuageDire[_gameID][_pageID].Add(_contury, _info);
            }
            else
            {
                langhuageDire[_gameID][_pageID][_contury] = _info;
            }
        }
    }
}

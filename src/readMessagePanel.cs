/*
 * Plays a dialogue script in a panel. showTalk loads the lines for a talk ID, fades in the text
 * box and types each line with a DOTween text tween whose duration depends on speed. Each line is
 * "speaker|text": speaker code 3 slides the avatar in, and any other code shows a speaker label.
 * The next button appears when typing ends and moves to the next line. After the last line, or
 * when pass is pressed, the portraits slide out, the box fades and close runs the callback and
 * destroys the panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class readMessagePanel : MonoBehaviour {
	public static readMessagePanel instance;
	private Transform return_btn;
	private Transform avatar;
	private Transform other;
	private Transform talk;
	private Transform nextBtn;
	private Transform passBtn;
	private Transform pbjRoot;
	private Transform quickOverTalkClick;
	private Image talkImage;
	private Text talkText;
	private Text nextText;
	private Text passText;
    private Text pbaiText;



    private int taskIndex;
	private ArrayList talkList;
	private bool isAvatarTalk;
	private bool isOtherTalk;
	private talkOverCallback callB;
    public float speed;
    private Tweener talkTween;

    void Awake(){
		init ();
	}

	private bool isinit;
    
    
	/// <summary>
	/// Guarded so it runs once, whether Awake or showTalk reaches it first. It finds the child
	/// parts by name and routes clicks on four of them to Click.
	/// </summary>
	void init(){
		if (isinit)
			return;
		isinit = true;

		instance = this;
        quickOverTalkClick = transform.Find("quickOverTalkClick");
		return_btn = transform.Find ("return");
		avatar = transform.Find ("avatar");
		other = transform.Find ("other");
		talk = transform.Find ("info");
        pbjRoot = transform.Find("pbj");
        talkImage = transform.Find ("info").gameObject.GetComponent<Image> ();
		nextBtn = transform.Find ("next");
		talkText = transform.Find ("info/Text").gameObject.GetComponent<Text> ();
		nextText = nextBtn.Find ("Text").gameObject.GetComponent<Text> ();
		passBtn = transform.Find("pass");
		passText = passBtn.Find ("Text").gameObject.GetComponent<Text> ();
        pbaiText = transform.Find("pbj").gameObject.GetComponent<Text>();

        pbaiText.text=otherInfo.getInfo(7);


        EventInterface.AddOnEvent (return_btn.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(quickOverTalkClick.gameObject, this.gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(nextBtn.gameObject, this.gameObject, "Click", "onClick");
		EventInterface.AddOnEvent(passBtn.gameObject, this.gameObject, "Click", "onClick");
	}

	public delegate void talkOverCallback();

	/// <summary>
	/// The callback is stored so close can call it after the last line or a pass.
	/// </summary>
	public void showTalk(int talkID ,talkOverCallback CB=null){
		callB = CB;
		init();
		talkList=talkInfos.getTalkList (talkID);
		showTextNext1();
		showAvatar ();
	}


	/// <summary>
	/// showTextNext and showTextNext1 start each other from OnKill, so the "&gt;&gt;&gt;" label
	/// keeps typing in and clearing every 0.5 seconds.
	/// </summary>
	private void showTextNext(){
		if (nextText == null)
			return;
		nextText.DOText (string.Empty, 0.5f).OnKill(showTextNext1);
	}

	private void showTextNext1(){
		nextText.DOText (">>>", 0.5f).OnKill(showTextNext);
	}
	private void changeImage(Transform tr,string index){
        // Parsing and reprinting drops leading zeros, so "07" loads avatar/avatar_7.
        index = int.Parse(index) + string.Empty;
        var sprite = Resources.Load("avatar/avatar_"+index, typeof(Sprite)) as Sprite;
		if (sprite == null) {
            print("没有找到资源");
			return;
		}
		tr.GetComponent<Image> ().sprite = sprite;
	}

	private void showAvatar(){
		talk.gameObject.SetActive (true);
		talkImage.DOColor (new Color (1, 1, 1, 1), 0.5f).SetEase(Ease.Linear).OnKill (showTalkText);
	}
	private void showTalkText(){
		// Reads the line at taskIndex. The part after the first '|' is typed, so a line without a
		// '|' throws.
		string tal = (string)talkList[taskIndex];
        string[] tals = tal.Split('|');
		if (int.Parse (tals [0]) == 3) {
            pbjRoot.gameObject.SetActive(false);
			if(!isAvatarTalk)
				avatar.DOLocalMoveX (-430, 0.5f);
			if(isOtherTalk)
				other.DOLocalMoveX (1000, 0.5f);
			isAvatarTalk = true;
			isOtherTalk = false;
		} else {
            pbjRoot.gameObject.SetActive(false);
            string textValue = string.Empty;
            switch (int.Parse(tals[0]))
            {
                case 1:
                    textValue = "神秘人:";
                    break;
                case 11:
                    textValue = "坏人:";
                    break;
                case 2:
                    textValue = "波尼:";
                    break;
                case 4:
                    textValue = "科尔:";
                    break;
                case 5:
                    textValue = "海伦:";
                    break;
                case 6:
                    textValue = "酒保:";
                    break;
                case 7:
                    textValue = "法尔曼:";
                    break;
                case 8:
                    textValue = "罗德尼:";
                    break;
                case 9:
                    textValue = "希诺:";
                    break;
                case 10:
                    textValue = "赌徒:";
                    break;
                case 12:
                    textValue = "兰德里:";
                    break;
                case 13:
                    textValue = "醉汉:";
                    break;
                case 14:
                    textValue = "怪老头:";
                    break;

            }
            pbjRoot.gameObject.SetActive(true);
            pbjRoot.GetComponent<Text>().text = textValue;
        }
        // Typing time is character count times speed; for example, 40 characters at speed 0.05
        // take 2 seconds, and a line containing a color tag counts 15 fewer characters.
        int length = tals[1].Length;
        if (tals[1].Contains("<color=#"))
            length -= 15;
        float time = length * speed;
		talkText.text = string.Empty;
        nextBtn.gameObject.SetActive(false);
        if (talkTween != null)
        {
            talkTween.Kill();
        }
        talkTween = talkText.DOText (tals [1], time).OnKill (showNextButton);
	}


    /// <summary>
    /// Runs from the typing tween's OnKill. The instance check skips the button once OnDestroy has
    /// cleared the static reference.
    /// </summary>
    private void showNextButton() {
		if(instance!=null)
        	nextBtn.gameObject.SetActive(true);
	}

	void Update(){
        
    }

    private void OnDestroy() {
		instance=null;
	}


	public void Click(GameObject go){
		audioManager.GetInstance ().PlaySoundEffect ("music/btnCommon");
		Transform tr = go.transform;
		if(tr==return_btn){
			PanelManager.GetInstance().lastPanel(false,false);
		}
		else if(tr ==nextBtn){
            nextBtn.gameObject.SetActive (false);
			taskIndex ++;
			talkText.text=string.Empty;
            // Reaching the end of talkList fades the box and closes the panel; otherwise the next
            // line is typed.
            if (taskIndex == talkList.Count)
            {
                avatar.DOLocalMoveX(-1000, 0.5f);
                other.DOLocalMoveX(1000, 0.5f);
                talkImage.DOColor(new Color(1, 1, 1, 0), 0.3f).SetEase(Ease.Linear).OnKill(close);
            }
            else
            {
                showTalkText();
            }
		}
		else if(tr ==passBtn){
			passBtn.gameObject.SetActive (false);
			avatar.DOLocalMoveX (-1000, 0.5f);
			other.DOLocalMoveX (1000, 0.5f);
			talkImage.DOColor (new Color (1, 1, 1, 0), 0.3f).SetEase(Ease.Linear).OnKill (close);
		}
        else if (tr == quickOverTalkClick) {
            // Completing the typing tween shows the whole line at once and, through its OnKill,
            // the next button.
            if (talkTween != null)
                talkTween.Complete();
        }
	}

	public void close(){
        
        // The callback runs before the panel object is destroyed.
        if (callB != null) {
			callB ();
		}
		Destroy (this.gameObject);
	}


}

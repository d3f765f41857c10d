/*
 * Runs the new-role naming panel. Awake loads surname and given-name lists from a CSV table, fills
 * the name field with a random pairing, and hooks focus handlers on the name and inviter inputs.
 * OK validates the name and sends the create-role request under NetworkManager's sendLock;
 * OnCreateRole releases that lock and records the name on success. A dice animation rerolls the
 * name on each FixedUpdate while input is disabled. After the tutorial, this panel gives way to
 * the general-selection panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GameUtility;
using UnityEngine;

public class CreateNameUI: MonoBehaviour {
	/// <summary>
	/// Both maps are keyed by consecutive indexes from 0, so RandName can pick a key with
	/// Random.Range(0, Count); rows with an empty cell are skipped without leaving a gap.
	/// </summary>
	private Dictionary<int, string> _surname = new Dictionary<int, string>();
	private Dictionary<int, string> _firstname = new Dictionary<int, string>();
	
	public Transform _createGeneralUI;
	public UIInput _inputName;
	public NGUIExtraControl _inputControl;
	public PanelLobbyRollLight _panelLobbyRollLight;
	public UIInput _inputYQ;
	public NGUIExtraControl _inputYQControl;
	
	/// <summary>
	/// True while the field holds a generated name; OnSelect uses it to clear a generated name on
	/// focus but never text the player typed.
	/// </summary>
	private bool _isRand = false;
	
    /// <summary>
    /// Name captured when the request is sent, so OnCreateRole stores that value even if the field
    /// changes while waiting for the reply.
    /// </summary>
    private string m_roleName = null;
	
	public void Awake() {
		_createGeneralUI.gameObject.SetActiveRecursively(false);
		_panelLobbyRollLight.gameObject.SetActiveRecursively(false);
		_inputControl.selectEvents.Add(OnSelect);
		_inputYQControl.selectEvents.Add(OnSelectYQ);
		
		// The dictionaries must be loaded before RandName, which reads them by index.
		LoadNameDictionary();
		RandName();
		if(_inputName != null) {
			_inputName.mOverMaxCharDelegate = OnOverMaxCharDelegate;
		}
		
		InterfaceManager.Instance.newRoleUI = this;

		initializeUIFX();
	}
	
    public void Start() {
        // A player past the tutorial skips naming and goes straight to the general-selection
        // panel.
        if (TutorialManager.Instance.tutorialStep == TutorialSteps.end) {
            showSelectGeneralUI();
        }
    }
	
	public void OnOverMaxCharDelegate() {
		InterfaceManager.Instance.NoticeMessage(8605);
	}
	
	private void LoadNameDictionary() {
		string path = "config/name.csv";
		DataTable table = null;
		if (!GameConfig.Instance.OpenCSVFile(ref table, path)) {
			Util.Log(string.Format("load '{0}' error.", path));
			return;
		}
		
		if(table.Rows.Count <= 0) {
			Util.Log(string.Format("Parse '{0}' error.", path));
			return;
		}
		int firstnameIndex = 0;
		int surnameIndex = 0;
		foreach(DataRow row in table.Rows) {
			if(row["Surname"].ToString() != string.Empty) {
				_surname[firstnameIndex++] = row["Surname"].ToString();
			}
			if(row["Firstname"].ToString() != string.Empty) {
				_firstname[surnameIndex++] = row["Firstname"].ToString();
			}
		}
	}
	
	public void RandName() {
		_isRand = true;
		
		DateTime datetime = DateTime.Now;
		// Milliseconds since midnight, for example 10:05:03.250 gives 36000000 + 300000 + 3000 +
		// 250 = 36303250; the largest value, 86399999, fits in an int.
		int randKey = datetime.Hour * 60 * 60 * 1000 + 
		              datetime.Minute * 60 * 1000 +
		              datetime.Second * 1000 +
		              datetime.Millisecond;
		
		// Reseeding the shared UnityEngine.Random also changes the sequence seen by any other code
		// drawing from it.
		UnityEngine.Random.seed = randKey;
		
		string surname = _surname[UnityEngine.Random.Range(0, _surname.Count)];
		string firstname = _firstname[UnityEngine.Random.Range(0, _firstname.Count)];
		
		while(surname == string.Empty || firstname == string.Empty) {
			surname = _surname[UnityEngine.Random.Range(0, _surname.Count)];
			firstname = _firstname[UnityEngine.Random.Range(0, _firstname.Count)];
		}
		
		_inputName.text = surname + firstname;
	}
	
	private void OnSelect(NGUIExtraControl sender, bool t) {
		// Clears the field only when it gains focus (t true) and still holds a generated name.
		if(t && _isRand) {
			_inputName.text = string.Empty;
			_isRand = false;
		}
	}
	
	private void OnSelectYQ(NGUIExtraControl sender, bool t) {
		// Empties the inviter field on selection while it still shows global string 8118, so that
		// text is not sent as an inviter.
		if(_inputYQ.text == GameConfig.Instance.GetGloableString(8118)) {
			_inputYQ.text = string.Empty;
		}	
	}

    public void OK() {
        // Checks run in order: empty name, filtered word, then the send lock; a held lock returns
        // with no notice.
        if (_inputName.text == string.Empty) {
            InterfaceManager.Instance.NoticeMessage(55);
            return;
        }

        if (GameConfig.Instance.IsContainFilterWord(_inputName.text)) {
            InterfaceManager.Instance.NoticeMessage(4600);
            return;
        }
		
		string yaoqingren = string.Empty;
		string _yqstr = _inputYQ.text;
		// An empty field, or one still showing global string 8118, means no inviter and sends an
		// empty string.
		if(_yqstr != string.Empty && _yqstr != GameConfig.Instance.GetGloableString(8118)) {
			yaoqingren = _yqstr;
		}

        if (NetworkManager.Instance.sendLock) {
            return;
        }

        m_roleName = _inputName.text;
        NetworkManager.Instance.sendLock = true;
        NetMsg.SendCreateRoleRpt(m_roleName, yaoqingren);
        InterfaceManager.Instance.NoticeWaiting(0.2f);
        TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_New_Player_Begin);
    }

    public void OnCreateRole(int Errcode) {
        // Released and the waiting notice closed before the result is checked, so success and
        // failure both unblock new requests.
        NetworkManager.Instance.sendLock = false;

        InterfaceManager.Instance.EndNoticeWaiting();

        if (Errcode == 0) {
            TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_New_Player_Succeed);
            Player.Instance.name = m_roleName;
        } else {
            TutorialManager.Instance.SendAccountState(PlayerGameStep.GameStep_New_Player_Failed);
            InterfaceManager.Instance.NoticeErrcode(Errcode);
            return;
        }


    }
    public void showSelectGeneralUI() {
        _createGeneralUI.gameObject.SetActiveRecursively(true);
        _panelLobbyRollLight.gameObject.SetActiveRecursively(true);
        gameObject.SetActiveRecursively(false);
    }

    #region ui share animation

    private ButtonAnimation messageOK;
    private ButtonAnimation messageRand;

    private TweenPosition tweenPosDice;
    private TweenScale tweenScaleDice;
    private TweenRotation tweenRotDice;

    private UISprite sprOK;
    private UISprite sprDice;

    private Color defaultColor;

    public ClickFXItem item;

    private void initializeUIFX() {
        ButtonAnimation[] btnAnis = this.GetComponentsInChildren<ButtonAnimation>();
        foreach (ButtonAnimation ani in btnAnis) {
            // Buttons are matched by object name; a missing BtnOk or BtnRand leaves its fields
            // null.
            if (ani.name == "BtnOk") {
                messageOK = ani;
                sprOK = messageOK.GetComponentInChildren<UISprite>();
                if (sprOK != null) {
                    defaultColor = sprOK.color;
                }
            } else if (ani.name == "BtnRand") {
                messageRand = ani;
                tweenPosDice = ani.GetComponentInChildren<TweenPosition>();
                tweenScaleDice = ani.GetComponentInChildren<TweenScale>();
                tweenRotDice = ani.GetComponentInChildren<TweenRotation>();
                sprDice = messageRand.GetComponentInChildren<UISprite>();
            }
        }

        // Falls back to a scene object named clickFXItem when none was assigned in the inspector.
        if (item == null) {
            item = GameObject.Find("clickFXItem").GetComponent<ClickFXItem>();
        }
    }
    private float time = 0.0f;
    private float duration = 0.6f;
    private bool isRandomAni = false;
    private Color freezeColor = new Color(0.5f, 0.5f, 0.5f, 1);

    private void aniForRandomName() {
        // Called once per fixed step; inside FixedUpdate Time.deltaTime is the fixed timestep, so
        // with a 0.02 s step the name and dice face change about 30 times over the 0.6 s duration.
        if (time < duration) {
            RandName();

            // Int Range excludes its upper bound, so the sprite is one of shaizi1 to shaizi6; it
            // is drawn right after RandName reseeds, from the same time-based sequence.
            int rand = UnityEngine.Random.Range(1, 7);
            string spt = "shaizi" + rand;
            sprDice.spriteName = spt;

            time += Time.deltaTime;
            // On the last step the tweens stop, the dice button is put back to a fixed local
            // position, rotation and scale, and input and the OK color are restored.
            if (time >= duration) {
                time = 0;
                isRandomAni = false;

                tweenPosDice.enabled = false;
                tweenScaleDice.enabled = false;
                tweenRotDice.enabled = false;

                Transform parent = messageRand.transform;
                parent.localPosition = new Vector3(877.4916f, -365.7574f, -7);
                parent.localRotation = Quaternion.identity;
                parent.localScale = Vector3.one;

                messageOK.collider.enabled = true;
                messageRand.collider.enabled = true;
                _inputName.collider.enabled = true;

                sprOK.color = defaultColor;
            }
        }
    }

    private void onDiceClick() {

        isRandomAni = true;
        time = 0;

        tweenPosDice.Play(true);
        tweenScaleDice.Play(true);
        tweenRotDice.Play(true);

        // Disabling these colliders blocks OK, another roll and name editing until
        // aniForRandomName finishes.
        messageOK.collider.enabled = false;
        messageRand.collider.enabled = false;
        _inputName.collider.enabled = false;

        sprOK.color = freezeColor;
        if (item != null) {
            item.Play();
        }

    }

    void FixedUpdate() {
        if (isRandomAni) {
            aniForRandomName();
        }
    }

    #endregion

}

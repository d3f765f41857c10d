/*
 * Plays a short intro on three timers from Start, at 0, 4 and 12 seconds: the enemy general
 * marches in, the player's generals follow with two dialogue lines, then the enemy turns back
 * before a third line. ShowNextTalk follows the TalkInfo chain from mNextTalkID and schedules the
 * dialogue panel to slide in and out. The last coroutine completes the tutorial step and changes
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cutscene002 : MonoBehaviour {
	
	public Camera Scene_Camera;
	private UIPanel UI_Panel;
	private UISprite UI_Sprite_HeadImg;
	private UILabel UI_Label_Name;
	private UILabel UI_Label_Text;

	public GameObject General_Enemy;
	public GameObject General_Player;
	public GameObject General_Sunshangxiang;

	private SoldierIntro[] mIntroSoldier_General_Enemy;
	private SoldierIntro[] mIntroSoldier_General_Player;
	private SoldierIntro[] mIntroSoldier_General_Sunshangxiang;
	
	/// <summary>
	/// Start of the TalkInfo chain; ShowNextTalk advances it, so the three calls show three linked
	/// lines.
	/// </summary>
	private int mNextTalkID = 10010004;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		
		GameObject root = InterfaceManager.Instance.root2D; 
		if( root != null )
		{
			UI_Panel = GameUtility.Util.GetComponent<UIPanel>(root, "Panel");
			UI_Sprite_HeadImg = GameUtility.Util.GetComponent<UISprite>(root, "Image");
			UI_Label_Name = GameUtility.Util.GetComponent<UILabel>(root, "LabName");
			UI_Label_Text = GameUtility.Util.GetComponent<UILabel>(root, "LabTalkText");
		}
	}
	// Use this for initialization
	void Start () {
		
		// These arrays are read once here; each coroutine below moves every SoldierIntro found
		// under its general.
		mIntroSoldier_General_Enemy = General_Enemy.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Player = General_Player.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Sunshangxiang = General_Sunshangxiang.GetComponentsInChildren<SoldierIntro>();
		
		// Delays count from Start and the coroutines overlap; Player_Match's 4 s wait begins at
		// the same time as Enemy_Match's.
		StartCoroutine("Enemy_Match", 0f);
		StartCoroutine("Player_Match", 4f);
		StartCoroutine("Turnback_Match", 12f);

	}
	// Update is called once per frame
	void Update () {
	
		if(Camera.mainCamera != null && Scene_Camera != null)
		{
			Camera.mainCamera.transform.position = Scene_Camera.transform.position;
		}
	}
	
    private void ShowNextTalk(float delaytime, float hidetime = -1)
	{
		TalkInfo nextinfo = GameConfig.Instance.GetTalkInfo(mNextTalkID);
		if(nextinfo != null)
		{
			mNextTalkID = nextinfo.NextTalk;
			StartCoroutine(ShowTalkUI(delaytime, nextinfo.Name, nextinfo.Text, nextinfo.HeadImage));
		}
	
		// With delaytime 1 and hidetime 2.5 the panel shows at +1 s and hides at +3.5 s; a
		// hidetime of 0 or less never hides it.
		if(hidetime > 0)
		{
			StartCoroutine(HideTalkUI(delaytime+hidetime));
		}
	}
	
	/// <summary>
	/// Plays the attached audio.
	/// </summary>
	void PlayAttachedAudio(GameObject obj)
	{
		AudioSource[] sources = obj.GetComponentsInChildren<AudioSource>();
		foreach(AudioSource source in sources)
		{
			source.Play();
		}
	}
	

	IEnumerator ShowTalkUI(float delaytime, string name, string text, int headimg)
	{
		yield return new WaitForSeconds(delaytime);
		if(UI_Label_Name != null)
		{
			UI_Label_Name.text = name;
		}
		
		if(UI_Label_Text != null)
		{
			UI_Label_Text.text = text;
			UI_Label_Text.GetComponent<TypewriterEffect>().reset();
		}
		
		if(UI_Sprite_HeadImg != null)
		{
			GameUtility.Util.setUISpriteImage(UI_Sprite_HeadImg, headimg);
		}

		// 对话框UI
		if(UI_Panel != null)
		{
			iTween.MoveTo(UI_Panel.gameObject, iTween.Hash("position", new Vector3(0, 50, 0), "time", 0.5f, "islocal", true));
		}
	}
	
	IEnumerator HideTalkUI(float delaytime = 0)
	{
		yield return new WaitForSeconds(delaytime);
		// 对话框UI
		if(UI_Panel != null)
		{
			iTween.MoveTo(UI_Panel.gameObject, iTween.Hash("position", new Vector3(0, -250, 0), "time", 0.5f, "islocal", true));
		}
	}
	

	IEnumerator Enemy_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		GameUtility.Util.AmbientDark(0.4f);
		
		// Direction +x, distance 16, with 2.2 as the middle Match argument.
		Vector3 offset = new Vector3(16.0f,0.0f,0.0f);
		foreach(SoldierIntro soldier in mIntroSoldier_General_Enemy)
		{
			soldier.Match(offset.normalized,2.2f,offset.magnitude);
		}
	}
	
	IEnumerator Player_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		GameUtility.Util.AmbientLight(1f);
		
		Vector3 offset = new Vector3(21.0f,0.0f,0.0f);
		foreach(SoldierIntro soldier in mIntroSoldier_General_Player)
		{
			soldier.Match(offset.normalized,2f,offset.magnitude);
		}
		foreach(SoldierIntro soldier in mIntroSoldier_General_Sunshangxiang)
		{
			soldier.Match(offset.normalized,2f,offset.magnitude);
		}
		
		// Only the AudioSource on General_Player itself plays; unlike PlayAttachedAudio, children
		// are not searched.
		General_Player.GetComponent<AudioSource>().Play();

		// 先出现赵云说话...并播放音效
		ShowNextTalk(1f, 2.5f);
		
		// Called at 4 s: the first line shows at 5 s and hides at 7.5 s; this wait puts the second
		// line at 8 s, hiding at 10.5 s.
		yield return new WaitForSeconds(4f);
		
		// 播放完赵云声音，出现下一句对话
		ShowNextTalk(0f, 2.5f);

	}
	
	IEnumerator Turnback_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);		
		
		// The enemy moves 3 units toward -x, and SetDirection(0) is applied after Match starts.
		Vector3 offset = new Vector3(-3.0f,0.0f,0.0f);
		foreach(SoldierIntro soldier in mIntroSoldier_General_Enemy)
		{
			soldier.Match(offset.normalized,2.0f,offset.magnitude);
			soldier.SetDirection(0);
		}
		
		ShowNextTalk(2.0f, 2.5f);
		
		// Reached at 17 s, half a second after the third line hides at 16.5 s; the flag is cleared
		// before Scene_Ready loads, so the battle route is taken once.
		yield return new WaitForSeconds(5f);
        TutorialManager.Instance.CompletedGuide();
		// 剧情结束..读取下一级场景
		if(TutorialManager.CutsceneToBattle){
			TutorialManager.CutsceneToBattle = false;
			FriendManager.Instance.removeReinforcements();
			SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready,SceneEffect.SceneEffect_FadeInOut_Black);
		}else{
			SceneManager.Instance.ReturnPrevScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeInOut_Black);
		}
	}
}

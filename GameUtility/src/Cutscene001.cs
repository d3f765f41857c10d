/*
 * Plays a timed intro scene: Start launches four coroutines that fire at 0, 6, 14 and 24 seconds
 * to march soldier groups, dim or restore ambient light and open dialogue lines. Dialogue runs
 * through ShowNextTalk, which follows linked TalkInfo records from mNextTalkID and schedules
 * ShowTalkUI and HideTalkUI to slide the shared panel in and out. The last coroutine plays the
 * spell effects, kills the enemy group, completes the tutorial step and leaves the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cutscene001 : MonoBehaviour {
	
	public Camera Scene_Camera;
	private UIPanel UI_Panel;
	private UISprite UI_Sprite_HeadImg;
	private UILabel UI_Label_Name;
	private UILabel UI_Label_Text;
	
	public GameObject General_Enemy;
	public GameObject General_Player;
	public GameObject General_Sunshangxiang;
	public GameObject General_Zhaoyun;
	
	public GameObject SoldierGroup_Enemy;
	public GameObject SoldierGroup_Zhaoyun;
	
	public GameObject Spell_Skill;
	public GameObject Spell_Buttle;
	public GameObject Spell_Sound;
	
	private SoldierIntro[] mIntroSoldier_General_Enemy;
	private SoldierIntro[] mIntroSoldier_General_Zhaoyun;
	
	private SoldierIntro[] mIntroSoldiers_Enemy;
	private SoldierIntro[] mIntroSoldiers_Zhaoyun;
	
	/// <summary>
	/// Id of the next TalkInfo to show; each ShowNextTalk call replaces it with that record's
	/// NextTalk, so the three calls here read three linked lines in order.
	/// </summary>
	private int mNextTalkID = 10010003;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		
		GameObject root = InterfaceManager.Instance.root2D; 
		if( root != null )
		{
			// Widgets are found by child name under root2D; if root2D is null they stay null, and
			// the null checks in ShowTalkUI and HideTalkUI skip the UI work.
			UI_Panel = GameUtility.Util.GetComponent<UIPanel>(root, "Panel");
			UI_Sprite_HeadImg = GameUtility.Util.GetComponent<UISprite>(root, "Image");
			UI_Label_Name = GameUtility.Util.GetComponent<UILabel>(root, "LabName");
			UI_Label_Text = GameUtility.Util.GetComponent<UILabel>(root, "LabTalkText");
		}
	}
	// Use this for initialization
	void Start () {
		
		// Gathered before SoldierGroup_Zhaoyun is deactivated below, since GetComponentsInChildren
		// skips inactive objects by default and would miss them afterwards.
		mIntroSoldier_General_Enemy = General_Enemy.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Zhaoyun = General_Zhaoyun.GetComponentsInChildren<SoldierIntro>();
		
		mIntroSoldiers_Enemy = SoldierGroup_Enemy.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldiers_Zhaoyun = SoldierGroup_Zhaoyun.GetComponentsInChildren<SoldierIntro>();
		
		SoldierGroup_Zhaoyun.SetActiveRecursively(false);
		
		// Each delay counts from Start, not from the previous coroutine; all four run side by
		// side.
		StartCoroutine("Enemy_Match", 0f);
		StartCoroutine("Player_Match", 6f);
		StartCoroutine("Zhaoyun_Match", 14f);
		
		StartCoroutine("Enemy_CastSpell", 24f);
		
		if(Spell_Skill != null)
		{
			// One copy of each effect prefab is created and destroyed at once, before
			// Enemy_CastSpell spawns the copies that stay.
			GameObject.Destroy(GameObject.Instantiate(Spell_Skill) as GameObject);
		}
		
		if(Spell_Buttle != null)
		{
			GameObject.Destroy(GameObject.Instantiate(Spell_Buttle) as GameObject);
		}
	}
	// Update is called once per frame
	void Update () {
	
		// Only the position is copied each frame, not the rotation.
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
	
		// The hide is scheduled even when no record was found; (3, 2.5) shows at +3 s and hides at
		// +5.5 s, and the default -1 never hides.
		if(hidetime > 0)
		{
			StartCoroutine(HideTalkUI(delaytime+hidetime));
		}
	}
	
	/// <summary>
	/// Plays the attached audio.
	/// </summary>
    private void PlayAttachedAudio(GameObject obj)
	{
		AudioSource[] sources = obj.GetComponentsInChildren<AudioSource>();
		foreach(AudioSource source in sources)
		{
			source.Play();
		}
	}
	

    private IEnumerator ShowTalkUI(float delaytime, string name, string text, int headimg)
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
			// Slides the panel to local y 50 over half a second; HideTalkUI moves it back to y
			// -250.
			iTween.MoveTo(UI_Panel.gameObject, iTween.Hash("position", new Vector3(0, 50, 0), "time", 0.5f, "islocal", true));
		}
	}
	
    private IEnumerator HideTalkUI(float delaytime = 0)
	{
		yield return new WaitForSeconds(delaytime);
		// 对话框UI
		if(UI_Panel != null)
		{
			iTween.MoveTo(UI_Panel.gameObject, iTween.Hash("position", new Vector3(0, -250, 0), "time", 0.5f, "islocal", true));
		}
	}
	

    private IEnumerator Enemy_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		GameUtility.Util.AmbientDark(0.4f);
		
		// (-1,0,0)/25*300 gives (-12,0,0), so every enemy marches toward -x for 12 units.
		Vector3 offset = -Vector3.right/25.0f*300.0f;
		foreach(SoldierIntro soldier in mIntroSoldier_General_Enemy)
		{
			soldier.Match(offset.normalized,1.5f,offset.magnitude);
		}
		foreach(SoldierIntro soldier in mIntroSoldiers_Enemy)
		{
			soldier.Match(offset.normalized,1.5f,offset.magnitude);
		}
	}
	
    private IEnumerator Player_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
				
		GameUtility.Util.AmbientLight(1f);
		
		// Called at 6 s, so this line appears at 9 s and hides at 11.5 s.
		ShowNextTalk(3f, 2.5f);
	}
	
    private IEnumerator Zhaoyun_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		General_Zhaoyun.SetActiveRecursively(true);
		SoldierGroup_Zhaoyun.SetActiveRecursively(true);
		
		GameUtility.Util.AmbientDark(0.4f);
		
		ShowNextTalk(6.5f, 2.5f);
		
		Vector3 offset = new Vector3(1.5f,0,-0.5f);
		// (1.5,0,-0.5)/50*600 is (18,0,-6): direction about (0.95,0,-0.32), length about 18.97.
		offset = offset/50.0f*600.0f;
		
		foreach(SoldierIntro soldier in mIntroSoldier_General_Zhaoyun)
		{
			soldier.Match(offset.normalized,2f,offset.magnitude);
		}
		foreach(SoldierIntro soldier in mIntroSoldiers_Zhaoyun)
		{
			soldier.Match(offset.normalized,2f,offset.magnitude);
		}
		
		// 播放声效
		PlayAttachedAudio(General_Zhaoyun);
		PlayAttachedAudio(SoldierGroup_Zhaoyun);
		
		yield return new WaitForSeconds(10f);
				
		GameUtility.Util.AmbientLight(1f);
	}
	
    private IEnumerator Enemy_CastSpell(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		// Each SoldierIntro under General_Zhaoyun plays skill01 once and gets a Spell_Skill effect
		// at its position.
		foreach(SoldierIntro soldier in mIntroSoldier_General_Zhaoyun)
		{
			soldier.PlayAnim("skill01",false);
			if(Spell_Skill != null)
			{
				GameObject.Instantiate(Spell_Skill, soldier.transform.position, Quaternion.identity);
			}
		}
		
		GameUtility.Util.AmbientDark(0.2f);
		
		yield return new WaitForSeconds(1.5f);
		
		if(Spell_Buttle != null)
		{
			// At 25.5 s the effect lands 4 units toward -x and -z from the enemy group.
			GameObject.Instantiate(Spell_Buttle, SoldierGroup_Enemy.transform.position+new Vector3(-4f,0f,-4f), Quaternion.identity);
		}
		
		yield return new WaitForSeconds(1f);
		
		PlayAttachedAudio(Spell_Sound);
		
		foreach(SoldierIntro soldier in mIntroSoldiers_Enemy)
		{
			soldier.RandomDeath(true);
		}
		
		GameUtility.Util.AmbientLight(1f);
		
		yield return new WaitForSeconds(1f);
		
		ShowNextTalk(3f, 2.5f);
		
		yield return new WaitForSeconds(6f);
		
		// Reached at 33.5 s. CutsceneToBattle is cleared before Scene_Ready loads, so the battle
		// route is taken once; otherwise the scene returns to Scene_Info.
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

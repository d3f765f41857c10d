/*
 * Runs a timed scene in which Zhaoyun's forces arrive and a spell kills the enemy general. Start
 * launches coroutines at 0, 6, 14 and 24 seconds that change ambient light, reveal and march the
 * reinforcements, play effects and open dialogue. ShowNextTalk reads linked TalkInfo records from
 * mNextTalkID and slides the shared dialogue panel in and out. The final coroutine finishes the
 * tutorial step and leaves the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cutscene003 : MonoBehaviour {
	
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
	/// First TalkInfo id; the four ShowNextTalk calls in this scene advance through four linked
	/// lines.
	/// </summary>
	private int mNextTalkID = 10010005;
	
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
		
		// Collected before SoldierGroup_Zhaoyun is switched off, because GetComponentsInChildren
		// ignores inactive children by default.
		mIntroSoldier_General_Enemy = General_Enemy.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Zhaoyun = General_Zhaoyun.GetComponentsInChildren<SoldierIntro>();
		
		mIntroSoldiers_Enemy = SoldierGroup_Enemy.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldiers_Zhaoyun = SoldierGroup_Zhaoyun.GetComponentsInChildren<SoldierIntro>();
		
		SoldierGroup_Zhaoyun.SetActiveRecursively(false);
		
		StartCoroutine("Enemy_Match", 0f);
		StartCoroutine("Player_Match", 6f);
		StartCoroutine("Zhaoyun_Match", 14f);
		
		StartCoroutine("Enemy_CastSpell", 24f);
		
		if(Spell_Skill != null)
		{
			// A throwaway copy of each effect is created and destroyed at once; Enemy_CastSpell
			// later spawns the ones left in the scene.
			GameObject.Destroy(GameObject.Instantiate(Spell_Skill) as GameObject);
		}
		
		if(Spell_Buttle != null)
		{
			GameObject.Destroy(GameObject.Instantiate(Spell_Buttle) as GameObject);
		}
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
	
		// The hide is scheduled whether or not a record was found; (3, 2.5) shows at +3 s and
		// hides at +5.5 s.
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
		
		// This coroutine only dims the light and moves no soldiers.
		GameUtility.Util.AmbientDark(0.4f);
	}
	
	IEnumerator Player_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		GameUtility.Util.AmbientLight(1f);
		
		ShowNextTalk(3f, 2.5f);
	}
	
	IEnumerator Zhaoyun_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		// General_Zhaoyun and his group are turned on at 14 s; the group was hidden in Start.
		General_Zhaoyun.SetActiveRecursively(true);
		SoldierGroup_Zhaoyun.SetActiveRecursively(true);

		GameUtility.Util.AmbientDark(0.4f);
		
		// The line shows at 20.5 s and hides at 23 s, while the march below starts at once.
		ShowNextTalk(6.5f, 2.5f);
		
		Vector3 offset = new Vector3(1.5f,0,-0.5f);
		// (1.5,0,-0.5)/50*600 = (18,0,-6), so the march covers about 18.97 units toward +x and
		// slightly toward -z.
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
	
	IEnumerator Enemy_CastSpell(float starttime)
	{
		yield return new WaitForSeconds(starttime);
		
		// Zhaoyun's general is the caster: each of its SoldierIntro plays skill01 once and gets a
		// Spell_Skill effect at its position.
		foreach(SoldierIntro soldier in mIntroSoldier_General_Zhaoyun)
		{
			soldier.PlayAnim("skill01",false);
			if(Spell_Skill != null)
			{
				GameObject.Instantiate(Spell_Skill, soldier.transform.position, Quaternion.identity);
			}
		}
		
		GameUtility.Util.AmbientDark(0.2f);
		
		yield return new WaitForSeconds(2.5f);
		
		if(Spell_Buttle != null)
		{
			// At 26.5 s the Spell_Buttle effect appears on General_Enemy itself, with no offset.
			GameObject.Instantiate(Spell_Buttle, General_Enemy.transform.position, Quaternion.identity);
		}
		
		yield return new WaitForSeconds(1.5f);
		
		PlayAttachedAudio(Spell_Sound);
		
		foreach(SoldierIntro soldier in mIntroSoldier_General_Enemy)
		{
			// At 28 s, along with the sound, every SoldierIntro under General_Enemy gets
			// RandomDeath(false), and the light is restored.
			soldier.RandomDeath(false);
		}
		
		GameUtility.Util.AmbientLight(1f);
		
		yield return new WaitForSeconds(1f);
		
		// Called at 29 s: shows at 31.5 s and hides at 34 s; the next call at 34.5 s shows at once
		// and hides at 37 s.
		ShowNextTalk(2.5f, 2.5f);
		
		yield return new WaitForSeconds(5.5f);
		
		ShowNextTalk(0f, 2.5f);
		
		yield return new WaitForSeconds(3f);
		
		// Reached at 37.5 s. Clearing CutsceneToBattle before LoadScene means the battle route is
		// taken once; otherwise the scene returns to Scene_Info.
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

/*
 * Runs the opening intro cutscene on one timeline. Start gathers each group's SoldierIntro
 * components, hides the Sun and Zhaoyun soldier groups, and starts five coroutines at 0, 6, 12, 20
 * and 29 seconds. Each coroutine moves troops, sets ambient light and queues dialogue through the
 * shared mNextTalkID cursor. Unlike Cutscene004, the dialogue widgets are inspector fields used
 * without null checks. The sequence ends with TutorialManager.endTutorial.
 */
using UnityEngine;
using System.Collections;

public class IntroLogic : MonoBehaviour
{
	public Transform UI_Root;
	public UISprite UI_Sprite_HeadImg;
	public UILabel UI_Label_Name;
	public UILabel UI_Label_Text;

	public GameObject General_Enemy;
	public GameObject General_Player;
	public GameObject General_Sunshangxiang;
	public GameObject General_Zhaoyun;
	public GameObject SoldierGroup_Zhangjiao;
	public GameObject SoldierGroup_Player;
	public GameObject SoldierGroup_Sun;
	public GameObject SoldierGroup_Zhaoyun;

	public GameObject Spell_Enemy;
	public GameObject Spell_Sound;

	SoldierIntro[] mIntroSoldier_General_Enemy;
	SoldierIntro[] mIntroSoldier_General_Player;
	SoldierIntro[] mIntroSoldier_General_Sun;
	SoldierIntro[] mIntroSoldier_General_Zhaoyun;
	SoldierIntro[] mIntroSoldiers_Enemy;
	SoldierIntro[] mIntroSoldiers_Sunshangxiang;
	SoldierIntro[] mIntroSoldiers_Zhaoyun;
	int mNextTalkID = 10010001;

	// Use this for initialization
	void Start()
	{
		mIntroSoldier_General_Player = General_Player.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Enemy = General_Enemy.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Sun = General_Sunshangxiang.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldier_General_Zhaoyun = General_Zhaoyun.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldiers_Enemy = SoldierGroup_Zhangjiao.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldiers_Sunshangxiang = SoldierGroup_Sun.GetComponentsInChildren<SoldierIntro>();
		mIntroSoldiers_Zhaoyun = SoldierGroup_Zhaoyun.GetComponentsInChildren<SoldierIntro>();

		// Only the two soldier groups are hidden, and only after their arrays were filled, since
		// GetComponentsInChildren skips inactive children by default.
		SoldierGroup_Sun.SetActiveRecursively(false);
		SoldierGroup_Zhaoyun.SetActiveRecursively(false);

		StartCoroutine("Enemy_Match", (float)0);
		StartCoroutine("Player_Match", (float)6);
		StartCoroutine("Sun_Match", (float)12);
		StartCoroutine("Enemy_CastSpell", (float)20);
		StartCoroutine("Zhaoyun_Match", (float)29);

		// 预加载一下技能特效
		GameObject fxObj = (GameObject)Instantiate(Spell_Enemy);
		Destroy(fxObj);
	}

	// Update is called once per frame
	void Update()
	{

	}

	void ShowNextTalk(float delaytime, float hidetime = -1)
	{
		TalkInfo info = GameConfig.Instance.GetTalkInfo(mNextTalkID);
		if (info != null)
		{
			mNextTalkID = info.NextTalk;
			StartCoroutine(ShowTalkUI(delaytime, info.Name, info.Text, (int)info.HeadImage));
		}

		if (hidetime > 0)
		{
			StartCoroutine(HideTalkUI(delaytime + hidetime));
		}
	}

	void PlayAttachedAudio(GameObject obj)
	{
		AudioSource[] audios = obj.GetComponentsInChildren<AudioSource>();
		foreach(AudioSource a in audios)
		{
			a.Play();
		}
	}

	IEnumerator ShowTalkUI(float delaytime, string name, string text, int headimg)
	{
		yield return new WaitForSeconds(delaytime);

		UI_Label_Name.text = name;
		UI_Label_Text.text = text;
		UI_Label_Text.GetComponent<TypewriterEffect>().reset();
		GameUtility.Util.setUISpriteImage(UI_Sprite_HeadImg, headimg);

		iTween.MoveTo(UI_Root.gameObject, iTween.Hash(
			"position", new Vector3(0, 50.0f, 0),
			"time", 0.5f,
			"islocal", true));
	}

	IEnumerator HideTalkUI(float delaytime = 0)
	{
		yield return new WaitForSeconds(delaytime);

		iTween.MoveTo(UI_Root.gameObject, iTween.Hash(
			"position", new Vector3(0, -250.0f, 0),
			"time", 0.5f,
			"islocal", true));
	}

	IEnumerator Enemy_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);

        // Called at 0 s, this line shows at 3 s and hides at 5 s.
        ShowNextTalk(3, 2f);

		GameUtility.Util.AmbientDark(0.4f);
		// The offset is (-12, 0, 0), so the enemy walks 12 units left, 8 s at speed 1.5.
		Vector3 offset = -Vector3.right / 25.0f * 300.0f;
		foreach (SoldierIntro s in mIntroSoldier_General_Enemy)
		{
			s.Match(offset.normalized, 1.5f, offset.magnitude);
		}
		foreach (SoldierIntro s in mIntroSoldiers_Enemy)
		{
			s.Match(offset.normalized, 1.5f, offset.magnitude);
		}
	}

	IEnumerator Player_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);

		GameUtility.Util.AmbientLight(1f);

		ShowNextTalk(3, 2.5f);

		// The offset is (-9, 0, 0): 9 units left, 6 s at speed 1.5. Only the player general moves,
		// and General_Player needs its own AudioSource.
		Vector3 offset = -Vector3.right / 50.0f * 450.0f;
		foreach (SoldierIntro s in mIntroSoldier_General_Player)
		{
			s.Match(offset.normalized, 1.5f, offset.magnitude);
		}
		General_Player.GetComponent<AudioSource>().Play();
	}

	IEnumerator Sun_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);

		// Two lines are queued at once. The first appears at 14 s with no hide, and the second
		// replaces it at 16 s and hides at 18 s.
		ShowNextTalk(2f,-1f);
		ShowNextTalk(4f, 2f);
		SoldierGroup_Sun.SetActiveRecursively(true);

		// The offset is (6, 0, 0): 6 units right, 4 s at speed 1.5.
		Vector3 offset = Vector3.right / 50.0f * 300.0f;
		foreach (SoldierIntro s in mIntroSoldier_General_Sun)
		{
			s.Match(offset.normalized, 1.5f, offset.magnitude);
		}
		foreach (SoldierIntro s in mIntroSoldiers_Sunshangxiang)
		{
			s.Match(offset.normalized, 1.5f, offset.magnitude);
		}

		PlayAttachedAudio(General_Sunshangxiang);
		PlayAttachedAudio(SoldierGroup_Sun);
	}

	IEnumerator Enemy_CastSpell(float starttime)
	{
		yield return new WaitForSeconds(starttime);

		foreach (SoldierIntro spr in mIntroSoldier_General_Enemy)
		{
			spr.PlayAnim("skill01", false);
		}

		GameUtility.Util.AmbientDark(0.2f);

		// At 23 s, three seconds after the cast animation, the enemy soldier group object is
		// destroyed and the spell effect spawns at General_Sunshangxiang's position.
		yield return new WaitForSeconds(1.0f);
		yield return new WaitForSeconds(2.0f);
		Destroy(SoldierGroup_Zhangjiao);
		Instantiate(Spell_Enemy, General_Sunshangxiang.transform.position, Quaternion.identity);

		yield return new WaitForSeconds(0.5f);
		// At 23.5 s the first line shows at 24.5 s and stays until the next replaces it at 26.5 s,
		// which hides at 28.5 s. Meanwhile the Sun soldiers die in random order.
		ShowNextTalk(1f,-1);
		ShowNextTalk(3f, 2f);
		PlayAttachedAudio(Spell_Sound);
		foreach (SoldierIntro spr in mIntroSoldiers_Sunshangxiang)
		{
			spr.RandomDeath(true);
		}

		GameUtility.Util.AmbientLight(1f);
	}

	IEnumerator Zhaoyun_Match(float starttime)
	{
		yield return new WaitForSeconds(starttime);

		General_Zhaoyun.SetActiveRecursively(true);
		SoldierGroup_Zhaoyun.SetActiveRecursively(true);
		
		GameUtility.Util.AmbientDark(0.4f);
		// This line shows at 30 s and hides at 32 s. The march offset (18, 0, -6) matches
		// Cutscene004's player entry.
		ShowNextTalk(1, 2);
    
		Vector3 offset = new Vector3(1.5f, 0, -0.5f);
		offset = offset / 50 * 600;
		foreach (SoldierIntro s in mIntroSoldier_General_Zhaoyun)
		{
			s.Match(offset.normalized, 2.0f, offset.magnitude);
		}
		foreach (SoldierIntro s in mIntroSoldiers_Zhaoyun)
		{
			s.Match(offset.normalized, 2.0f, offset.magnitude);
		}

		PlayAttachedAudio(General_Zhaoyun);
		PlayAttachedAudio(SoldierGroup_Zhaoyun);
		yield return new WaitForSeconds(10f);

		GameUtility.Util.AmbientLight(1f);

		// At 39 s light returns and the last two lines show at 39 s and 41 s, with the final one
		// hidden at 43.5 s. endTutorial runs at 44 s.
		ShowNextTalk(0,-1);
		ShowNextTalk(2,2.5f);

		yield return new WaitForSeconds(5f);

		TutorialManager.Instance.endTutorial();
	}
}

/*
 * Plays a scripted battle cutscene on a fixed timeline and then leaves the scene. Start gathers
 * the SoldierIntro components of every general and soldier group, hides the player side, and
 * launches four coroutines at 0, 3.5, 14 and 22 seconds. These coroutines run side by side, each
 * moving troops with SoldierIntro.Match, dimming or restoring ambient light, and queuing dialogue.
 * Dialogue lines come from GameConfig through one shared cursor, mNextTalkID, so the order of
 * ShowNextTalk calls across the coroutines decides which line appears. Player_Match finishes last
 * and hands control back through TutorialManager and SceneManager.
 */
using UnityEngine;
using System.Collections;

public class Cutscene004 : MonoBehaviour
{
    public Camera Scene_Camera;
    UIPanel UI_Panel;
    UISprite UI_Sprite_HeadImg;
    UILabel UI_Label_Name;
    UILabel UI_Label_Text;

    public GameObject General_Enemy;
    public GameObject General_Player;
    public GameObject General_Other;
    public GameObject SoldierGroup_Enemy;
    public GameObject SoldierGroup_Player;
    public GameObject SoldierGroup_Other;

    public GameObject Spell_Skill;
    public GameObject Spell_Buttle;
    public GameObject Spell_Sound;

    SoldierIntro[] mIntroSoldier_General_Enemy;
    SoldierIntro[] mIntroSoldier_General_Player;
    SoldierIntro[] mIntroSoldier_General_Other;
    SoldierIntro[] mIntroSoldiers_Enemy;
    SoldierIntro[] mIntroSoldiers_Player;
    SoldierIntro[] mIntroSoldiers_Other;
    /// <summary>
    /// Cursor into the GameConfig talk chain. Each ShowNextTalk call that finds a TalkInfo reads
    /// this ID and replaces it with that entry's NextTalk.
    /// </summary>
    int mNextTalkID = 10010006;

    void Awake()
    {
        // The dialogue widgets are found by child name under the 2D UI root. If the root is
        // missing they stay null, which is why ShowTalkUI and HideTalkUI check each one.
        GameObject uiRoot = InterfaceManager.Instance.root2D;
        if (uiRoot != null)
        {
            UI_Panel = GameUtility.Util.GetComponent<UIPanel>(uiRoot, "Panel");
            UI_Sprite_HeadImg = GameUtility.Util.GetComponent<UISprite>(uiRoot, "Image");
            UI_Label_Name = GameUtility.Util.GetComponent<UILabel>(uiRoot, "LabName");
            UI_Label_Text = GameUtility.Util.GetComponent<UILabel>(uiRoot, "LabTalkText");
        }
    }

    // Use this for initialization
    void Start()
    {
        // The arrays are filled before the player side is deactivated below.
        // GetComponentsInChildren without includeInactive skips inactive objects, so swapping
        // these steps would leave the player arrays empty and Player_Match would move nobody.
        mIntroSoldier_General_Enemy = General_Enemy.GetComponentsInChildren<SoldierIntro>();
        mIntroSoldier_General_Player = General_Player.GetComponentsInChildren<SoldierIntro>();
        mIntroSoldier_General_Other = General_Other.GetComponentsInChildren<SoldierIntro>();
        mIntroSoldiers_Enemy = SoldierGroup_Enemy.GetComponentsInChildren<SoldierIntro>();
        mIntroSoldiers_Player = SoldierGroup_Player.GetComponentsInChildren<SoldierIntro>();
        mIntroSoldiers_Other = SoldierGroup_Other.GetComponentsInChildren<SoldierIntro>();

        General_Player.SetActiveRecursively(false);
        SoldierGroup_Player.SetActiveRecursively(false);
        // Each coroutine is started by name with a boxed float start delay that matches its float
        // parameter. All four timers count from this frame, so the delays are absolute times, not
        // gaps between coroutines.
        StartCoroutine("Enemy_Match", (float)0);
        StartCoroutine("Other_Match", (float)3.5);
        StartCoroutine("Enemy_CastSpell", (float)14);
        StartCoroutine("Player_Match", (float)22);

        if (Spell_Skill != null)
        {
            // Creates and at once destroys a copy of each effect prefab, the same step IntroLogic
            // marks as preloading. The copies that stay visible are made later in Enemy_CastSpell.
            GameObject fxObj = (GameObject)Instantiate(Spell_Skill);
            Destroy(fxObj);
        }

        if (Spell_Buttle != null)
        {
            GameObject fxObj = (GameObject)Instantiate(Spell_Buttle);
            Destroy(fxObj);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the main camera at the scene camera's position every frame. Only position is
        // copied, not rotation.
        if (Camera.mainCamera != null && Scene_Camera != null)
            Camera.mainCamera.transform.position = Scene_Camera.transform.position;
    }

    void ShowNextTalk(float delaytime, float hidetime = -1)
    {
        TalkInfo info = GameConfig.Instance.GetTalkInfo(mNextTalkID);
        if (info != null)
        {
            mNextTalkID = info.NextTalk;
            // Name, text and head image are read now, not when the delay ends, so a later call
            // that advances the cursor does not change this line.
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
        foreach (AudioSource a in audios)
        {
            a.Play();
        }
    }

    IEnumerator ShowTalkUI(float delaytime, string name, string text, int headimg)
    {
        yield return new WaitForSeconds(delaytime);

        if (UI_Label_Name != null)
        {
            UI_Label_Name.text = name;
        }

        if (UI_Label_Text != null)
        {
            UI_Label_Text.text = text;
            // Requires a TypewriterEffect on the text label, since the GetComponent result is used
            // without a check.
            UI_Label_Text.GetComponent<TypewriterEffect>().reset();
        }

        if (UI_Sprite_HeadImg != null)
        {
            GameUtility.Util.setUISpriteImage(UI_Sprite_HeadImg, headimg);
        }

        if (UI_Panel != null)
        {
            // Slides the panel to local y = 50 over 0.5 s. HideTalkUI moves it to y = -250, so
            // these two positions are the shown and hidden states.
            iTween.MoveTo(UI_Panel.gameObject, iTween.Hash(
            "position", new Vector3(0, 50.0f, 0),
            "time", 0.5f,
            "islocal", true));
        }
    }

    IEnumerator HideTalkUI(float delaytime = 0)
    {
        yield return new WaitForSeconds(delaytime);

        if (UI_Panel != null)
        {
            iTween.MoveTo(UI_Panel.gameObject, iTween.Hash(
            "position", new Vector3(0, -250.0f, 0),
            "time", 0.5f,
            "islocal", true));
        }
    }

    IEnumerator Enemy_Match(float starttime)
    {
        yield return new WaitForSeconds(starttime);

        GameUtility.Util.AmbientDark(0.4f);
    }

    IEnumerator Other_Match(float starttime)
    {
        yield return new WaitForSeconds(starttime);

        GameUtility.Util.AmbientLight(0.4f);
        // Each SoldierIntro in the third group needs an AudioSource on the same object. The group
        // holds for 1.5 s after the sound before marching.
        foreach (SoldierIntro s in mIntroSoldier_General_Other)
        {
            s.GetComponent<AudioSource>().Play();
        }
        yield return new WaitForSeconds(1.5f);

        // -Vector3.right / 25 * 250 is (-10, 0, 0): direction (-1, 0, 0), distance 10, so about
        // 6.7 s at speed 1.5. SetDirection(0) turns each unit before it walks.
        Vector3 offset = -Vector3.right / 25.0f * 250.0f;
        foreach (SoldierIntro s in mIntroSoldier_General_Other)
        {
            s.SetDirection(0);
            s.Match(offset.normalized, 1.5f, offset.magnitude);
        }
        foreach (SoldierIntro s in mIntroSoldiers_Other)
        {
            s.SetDirection(0);
            s.Match(offset.normalized, 1.5f, offset.magnitude);
        }

        // This coroutine starts at 5 s, so this line appears at 7 s and hides at 9.5 s. The call
        // at 10 s shows the next line at once and hides it at 12.5 s. These are the chain's first
        // two entries because Player_Match calls later, at 27 s and 30 s.
        ShowNextTalk(2, 2.5f);

        yield return new WaitForSeconds(5f);

        ShowNextTalk(0, 2.5f);

        yield return new WaitForSeconds(3f);
    }

    IEnumerator Enemy_CastSpell(float starttime)
    {
        yield return new WaitForSeconds(starttime);

        // Only the first general named general_liubei casts. It plays skill01 once, and 1 s later
        // the skill effect is parented to the 2D panel at its origin with unit scale. If no
        // general matches, both the animation and the 1 s wait are skipped.
        foreach (SoldierIntro spr in mIntroSoldier_General_Other)
        {
            if (spr.name == "general_liubei")
            {
                spr.PlayAnim("skill01", false);

                yield return new WaitForSeconds(1.0f);
                if (Spell_Skill != null)
                {
                    GameObject fxObj = Instantiate(Spell_Skill, Vector3.zero, Quaternion.identity) as GameObject;
                    fxObj.transform.parent = InterfaceManager.Instance.panel2D.transform;
                    fxObj.transform.localPosition = Vector3.zero;
                    fxObj.transform.localScale = Vector3.one;
                }
                break;
            }
        }

        GameUtility.Util.AmbientDark(0.2f);

        yield return new WaitForSeconds(1.6f);

        if (Spell_Buttle != null)
        {
            // Twelve copies of the burst effect: a 3 × 3 grid with 1.5 spacing centred on (38, 0,
            // -3.8), plus three points behind it at z offsets -3 and -4.5.
            Vector3 fxPos = new Vector3(38, 0, -3.8f);
            Vector3[] fxPosArray = new Vector3[]
            {
                    fxPos + new Vector3(-1.5f, 0, 1.5f), fxPos + new Vector3(-1.5f, 0, 0), fxPos + new Vector3(-1.5f, 0, -1.5f),
                    fxPos + new Vector3(0, 0, 1.5f), fxPos + new Vector3(0, 0, 0), fxPos + new Vector3(0, 0, -1.5f),
                    fxPos + new Vector3(1.5f, 0, 1.5f), fxPos + new Vector3(1.5f, 0, 0), fxPos + new Vector3(1.5f, 0, -1.5f),
                    fxPos + new Vector3(-1.5f, 0, -3), fxPos + new Vector3(0, 0, -3), fxPos + new Vector3(-1.5f, 0, -4.5f),
            };

            for (int i = 0; i < fxPosArray.Length; i++)
            {
                GameObject fxObj = Instantiate(Spell_Buttle, fxPosArray[i], Quaternion.identity) as GameObject;
                fxObj.transform.localScale = Vector3.one;
            }
        }

        yield return new WaitForSeconds(0.8f);
        // The spell sound plays 0.8 s after the bursts. Then every enemy soldier dies after a
        // random stagger and is destroyed, and full ambient light returns.
        PlayAttachedAudio(Spell_Sound);

        foreach (SoldierIntro spr in mIntroSoldiers_Enemy)
        {
            spr.RandomDeath(true);
        }

        GameUtility.Util.AmbientLight(1);
    }

    IEnumerator Player_Match(float starttime)
    {
        yield return new WaitForSeconds(starttime);

        // The player side, hidden since Start, appears at 22 s.
        General_Player.SetActiveRecursively(true);
        SoldierGroup_Player.SetActiveRecursively(true);

        GameUtility.Util.AmbientDark(0.4f);
        // (1.5, 0, -0.5) / 50 * 600 is (18, 0, -6): a distance of about 18.97 along roughly (0.95,
        // 0, -0.32), about 9.5 s at speed 2.
        Vector3 offset = new Vector3(1.5f, 0, -0.5f);
        offset = offset / 50 * 600;
        foreach (SoldierIntro s in mIntroSoldier_General_Player)
        {
            s.Match(offset.normalized, 2.0f, offset.magnitude);
        }
        foreach (SoldierIntro s in mIntroSoldiers_Player)
        {
            s.Match(offset.normalized, 2.0f, offset.magnitude);
        }

        PlayAttachedAudio(General_Player);
        PlayAttachedAudio(SoldierGroup_Player);
        yield return new WaitForSeconds(3f);
        // This line shows at 27 s and hides at 29.5 s. The call at 30 s shows the last line until
        // 32.5 s.
        ShowNextTalk(2, 2.5f);

        yield return new WaitForSeconds(5f);

        ShowNextTalk(0, 2.5f);

        GameUtility.Util.AmbientLight(1);

        yield return new WaitForSeconds(3f);

        // At 33 s the guide is marked complete. CutsceneToBattle is cleared before loading, so it
        // affects only this exit. When the flag is set, reinforcements are removed and the Ready
        // scene loads; otherwise ReturnPrevScene is called with Scene_Info.
        TutorialManager.Instance.CompletedGuide();
        if (TutorialManager.CutsceneToBattle)
        {
            TutorialManager.CutsceneToBattle = false;
            FriendManager.Instance.removeReinforcements();
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready, SceneEffect.SceneEffect_FadeInOut_Black);
        }
        else
        {
            SceneManager.Instance.ReturnPrevScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeInOut_Black);
        }
    }
}

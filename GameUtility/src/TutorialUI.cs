/*
 * Plays the two tutorial stories as ordered sequences of talks, shown one at a time through a
 * single TutorialTalkUI. Start gathers the TutorialTalkInfo components under each position object
 * and sorts each list by index. It then begins story 1 or story 2 according to TutorialManager's
 * current step. The talk UI calls ShowNextTalk to advance, and the step value decides which list
 * is current. When a list runs out, or a talk fails to show, the story is completed: story 1 sets
 * up a tutorial battle and loads the stage scene, and story 2 ends the tutorial.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameUtility;

public class TutorialUI : BaseUI
{
	public TutorialTalkUI _tutorialTalkUI;
	
	public GameObject _talkPosition_1;
	public GameObject _talkPosition_2;

	private List<TutorialTalkInfo> m_talkInfoList_1;
	private List<TutorialTalkInfo> m_talkInfoList_2;

	private int m_iCurTalkIndex;
	
    // 排序,以index为标准
    private static int Compare(TutorialTalkInfo a, TutorialTalkInfo b)
    {
        // Talks with equal indexes compare as 0, and List.Sort is not stable, so such talks may
        // come out in either order.
        if (a.index < b.index)
        {
            return -1;
        }
        else if (a.index > b.index)
        {
            return 1;
        }
        return 0;
    }		

	public override void Awake()
	{
		base.Awake();

		// Both lists are created in Awake so they exist before Start fills them.
		m_talkInfoList_1 = new List<TutorialTalkInfo>();
		m_talkInfoList_2 = new List<TutorialTalkInfo>();	
	}
	
	public override void Start()
	{
		base.Start ();
		
		
		{
			TutorialTalkInfo[] infos = _talkPosition_1.GetComponentsInChildren<TutorialTalkInfo>();
			foreach(TutorialTalkInfo info in infos)
			{
				m_talkInfoList_1.Add(info);
			}

		    m_talkInfoList_1.Sort(Compare);
		}
		
		{
			TutorialTalkInfo[] infos = _talkPosition_2.GetComponentsInChildren<TutorialTalkInfo>();
			foreach(TutorialTalkInfo info in infos)
			{
				m_talkInfoList_2.Add(info);
			}
			
		    m_talkInfoList_2.Sort(Compare);
		}	
		
		// Any other step starts no story, and the talk UI stays hidden.
		if(TutorialManager.Instance.tutorialStep == TutorialSteps.start)
		{
			ShowStory_1();
		}
		else if(TutorialManager.Instance.tutorialStep == TutorialSteps.story1_end)
		{
			ShowStory_2();
		}
	}
	
	private bool ShowStory_1()
	{
		// The step is set before showing because getCurTutorialTalkList and ComletedStory use it
		// to find the running story. An empty list returns false, leaving the step at story1 and
		// nothing shown.
		TutorialManager.Instance.tutorialStep = TutorialSteps.story1;
		
		m_iCurTalkIndex = 0;
		if(m_iCurTalkIndex >= m_talkInfoList_1.Count)
		{
			return false;
		}	
		
		TutorialTalkInfo talk = m_talkInfoList_1[m_iCurTalkIndex];
		_tutorialTalkUI.Show(talk);
		
		return true;
	}	
	
	private bool ShowStory_2()
	{
		TutorialManager.Instance.tutorialStep = TutorialSteps.story2;
		
		m_iCurTalkIndex = 0;
		if(m_iCurTalkIndex >= m_talkInfoList_2.Count)
		{
			return false;
		}	
		
		TutorialTalkInfo talk = m_talkInfoList_2[m_iCurTalkIndex];
		_tutorialTalkUI.Show(talk);
		
		return true;
	}
	
	public bool ShowNextTalk()
	{
		List<TutorialTalkInfo> talkInfoList = getCurTutorialTalkList();
		
		// The index moves before the bounds check. With 3 talks, successive calls show talks 1 and
		// 2, and the third call completes the story.
		m_iCurTalkIndex ++;
		if(m_iCurTalkIndex >= talkInfoList.Count)
		{
			ComletedStory();
			return false;
		}
		
		TutorialTalkInfo talk = talkInfoList[m_iCurTalkIndex];
		// Show returns false when the talk UI has destroyed itself for a bad talk, so the story is
		// ended rather than left waiting.
		if(!_tutorialTalkUI.Show(talk))
		{
			ComletedStory();
			return false;
		}
		
		return true;
	}

	// Returns talk list which is running.
	public List<TutorialTalkInfo> getCurTutorialTalkList()
	{
		if(TutorialManager.Instance.tutorialStep == TutorialSteps.story1)
		{
			return m_talkInfoList_1;
		}
		else if(TutorialManager.Instance.tutorialStep == TutorialSteps.story2)
		{
			return m_talkInfoList_2;
		}
		
		return null;
	}
	
	private void ComletedStory()
	{
		if(TutorialManager.Instance.tutorialStep == TutorialSteps.story1)
		{
			ComletedStory_1();
		}		
		else if(TutorialManager.Instance.tutorialStep == TutorialSteps.story2)
		{
			ComletedStory_2();
		}
	}
	
	private void ComletedStory_1()
	{
		TutorialManager.Instance.tutorialStep = TutorialSteps.story1_end;
		
		// Ending story 1 sets a default general, a region and the tutorial battle mode before
		// loading the stage scene with a black fade.
		Player.Instance.setDefaultGeneral (new int [,] { {10001, 1, 1} });
		BattleManager.Instance.setRegional (1000001);
		BattleManager.Instance.setGameBattleMode (GameBattleMode.GameBattleMode_Tutorial);
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Stage, SceneEffect.SceneEffect_FadeInOut_Black);
	}
	
	private void ComletedStory_2()
	{
		TutorialManager.Instance.tutorialStep = TutorialSteps.story2_end;
		TutorialManager.Instance.endTutorial ();
	}
}

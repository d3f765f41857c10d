/*
 * Runs a looping tutorial that presents three skill buttons one at a time. Show sets m_action and
 * starts the first step. Each click handler hides the hand and effect, hides the clicked button,
 * and queues the next button after two seconds, going from 1 to 2 to 3 and back to 1.
 * showSkillButton waits, then keeps waiting until the battle is in its Battle sub-state, restarts
 * the hand's tweens, moves the button to _pos and pops it in. Start calls Hide, so nothing shows
 * until Show is called.
 */
using UnityEngine;
using System.Collections;

public class TutorialSkills : MonoBehaviour {
	public GameObject _skillButton_1;
    public GameObject _skillButton_2;
    public GameObject _skillButton_3;

	public GameObject _pos;
	public GameObject _hand;
    public GameObject _btnFX;
    protected bool m_action;
	// Use this for initialization
	public void Awake () {
        
	}

    public void Start()
    {
  
        Hide();
    }

    public void Show()
    {
		// Set before the coroutine starts so the click handlers accept input.
		m_action = true;
        StartCoroutine(showSkillButton(_skillButton_1, 0.5f));
    }

    public void Hide()
    {
		// Clearing the flag stops click handlers from queueing the next step, and any wait already
		// started is stopped.
		m_action = false;
        StopAllCoroutines();
        if (_hand != null)
        {
            _hand.SetActiveRecursively(false);
        }

        if (_btnFX != null)
        {
            _btnFX.SetActiveRecursively(false);
        }
    }

    public void OnClickSkill_1(GameObject sender)
    {
		// Clicks after Hide are ignored.
		if(!m_action)
			return ;

        if (_hand != null)
        {
            _hand.SetActiveRecursively(false);
        }

        if (_btnFX != null)
        {
            _btnFX.SetActiveRecursively(false);
        }
        sender.SetActiveRecursively(false);


        StartCoroutine(showSkillButton(_skillButton_2, 2.0f));
    }

    public void OnClickSkill_2(GameObject sender)
    {
		if(!m_action)
			return ;

        if (_hand != null)
        {
            _hand.SetActiveRecursively(false);
        }

        if (_btnFX != null)
        {
            _btnFX.SetActiveRecursively(false);
        }
        sender.SetActiveRecursively(false);

        StartCoroutine(showSkillButton(_skillButton_3, 2.0f));
    }

    public void OnClickSkill_3(GameObject sender)
    {
		if(!m_action)
			return ;

        if (_hand != null)
        {
            _hand.SetActiveRecursively(false);
        }

        if (_btnFX != null)
        {
            _btnFX.SetActiveRecursively(false);
        }
        sender.SetActiveRecursively(false); 
        // The third step goes back to the first, so the sequence repeats until Hide.
        StartCoroutine(showSkillButton(_skillButton_1, 2.0f));
    }

    void ShowSkillButton()
    {
		if(!m_action)
			return ;
		
        StartCoroutine(showSkillButton(_skillButton_1, 0.5f));
    }

    IEnumerator showSkillButton(GameObject skillButton, float fWaitTime)
    {
        if (skillButton != null || _pos != null)
        {
            // The delay comes first; after it, the battle state is polled every 0.2 seconds.
            yield return new WaitForSeconds(fWaitTime);

            while (BattleManager.Instance.currSubBattleState != SubBattleState.SubBattleState_Battle)
            {
                yield return new WaitForSeconds(0.2f);
            }

            // _hand is expected to hold a child named "Pic", whose tweens are rewound with Sample
            // and Reset and then replayed from the start.
            GameObject pic = _hand.transform.FindChild("Pic").gameObject;
            TweenPosition picPos = pic.GetComponent<TweenPosition>();
            TweenColor pcolor = pic.GetComponent<TweenColor>();
            if (picPos != null)
            {
                picPos.Sample(0.0f, false);
                picPos.Reset();                
                picPos.Play(true);
            }
            if (pcolor != null)
            {
                pcolor.Sample(0.0f, false);
                pcolor.Reset();
                pcolor.Play(true);
            }


            Vector3 pos = _pos.transform.position;

            // Moves in world space over 0.3 seconds, so _pos can sit anywhere in the hierarchy.
            Hashtable hashtable = iTween.Hash("position", pos, "time", 0.3f, "isLocal", false);
            iTween.MoveTo(skillButton, hashtable);
            if (_hand != null)
            {
                _hand.SetActiveRecursively(true);
            }

            if (_btnFX != null)
            {
                _btnFX.SetActiveRecursively(true);
            }
            skillButton.SetActiveRecursively(true);

            TweenScale ts = skillButton.GetComponent<TweenScale>();
            if (ts != null)
            {
                // The pop-in starts at 0.01 scale and grows to one.
                ts.from = new Vector3(0.01f, 0.01f, 0.01f);
                ts.transform.localScale = ts.from;

                ts.to = Vector3.one;
                ts.Sample(0.0f, false);
                ts.Play(true);
            }
        }
    }


}

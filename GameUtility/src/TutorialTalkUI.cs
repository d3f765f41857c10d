/*
 * Shows one tutorial dialogue line with a speaker name and portrait, typed out by a
 * TypewriterEffect. Show loads the talk from GameConfig, places the two frames and restarts the
 * typing; it destroys the object instead when the talk id or its config is missing. Jump finishes
 * the typing on the first press. Once typing has completed, Jump asks TutorialUI for the next talk
 * and destroys this object when there is none.
 */
using UnityEngine;
using GameUtility;

public class TutorialTalkUI : MonoBehaviour
{
	public TutorialUI _tutorialUI;
	public GameObject _imageFrame;
	public GameObject _talkFrame;
	public UILabel _labTalk;
	public UILabel _labName;
	public UISprite _sprImage;

	public UIAtlas _uiFullBodyAtlas;

	private TypewriterEffect _effectMono;	
	private bool _typeWriteCompleted;
	
	private TalkInfo _info;	
	
	public float _effectFinishAutoNextWait = 2.0f;

	public void Awake ()
	{
		// The typing effect's completion callback sets _typeWriteCompleted, which Jump reads to
		// choose between finishing the text and moving on. The object stays inactive until Show.
		_effectMono = _labTalk.GetComponent<TypewriterEffect>();
		_effectMono.typewriteCompletedDelegate = TypeWriteCompletedDelegate;
		NGUITools.SetActive(gameObject, false);
	}		
	
	public bool Show(TutorialTalkInfo talk)
	{
		if(talk.talkID <= 0)
		{
			Destroy(gameObject);
			return false;
		}

		_info = GameConfig.Instance.GetTalkInfo(talk.talkID);
		if(_info == null)
		{
			Destroy(gameObject);
			return false;
		}
		
		NGUITools.SetActive(gameObject, true);
		
		_imageFrame.transform.localPosition = talk.imageFramePos;		
		_talkFrame.transform.localPosition = talk.talkFramePos;
		
		_labTalk.text = _info.Text;
		_labName.text = _info.Name;
		
		Util.setUISpriteImage(_sprImage, _info.HeadImage);
        // When the head image matches a configured sprite name, the sprite is switched to the
        // full-body atlas and scaled to 360 by 300.
        if (_sprImage.spriteName == GameConfig.Instance.GetGloableString(8092) && _uiFullBodyAtlas != null)
		{
			_sprImage.atlas = _uiFullBodyAtlas;
			_sprImage.transform.localScale = new Vector3(360, 300, 1.0f);
		}

		// Each new talk starts with typing incomplete, so the first Jump only finishes the text.
		_typeWriteCompleted = false;
		_effectMono.reset();

		return true;
	}	
	
	void Jump ()
	{
		AudioManager.Instance.PlaySound("CommonButton");
		
		if(_typeWriteCompleted) 
		{
			if(_info != null)
			{
				if (_tutorialUI == null || !_tutorialUI.ShowNextTalk())
				{
					Destroy(gameObject);
				}
			}
			else
			{
				Destroy(gameObject);
			}

		}
		else
		{
			_effectMono.finish();
		}
	}
	
	//当前对话打印结束后调用
	private void TypeWriteCompletedDelegate()
	{
		_typeWriteCompleted = true;
	}		
	
	public void Update()
	{
	
	}
}

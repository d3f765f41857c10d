/*
 * Opens a tutorial function with the collider off, then, once the anchor has run for four frames,
 * tweens from that spot; AnimationOk turns the collider back on.
 */
using UnityEngine;

public class C10101 : MonoBehaviour {

	public UIAnchor _anchor;
	public TweenPosition _position;

	public BoxCollider _collider;

	public SysFunctions _openFunctions;


	private int _i;

	// Use this for initialization
	public void Start () {
		_collider.enabled = false;
		TutorialManager.Instance.OpenSysFunction (_openFunctions);
	}
	public void LateUpdate(){
		// _i reaches 4 after four frames, so the tween starts on the fifth LateUpdate.
		if( _i > 3){
			_anchor.enabled = false;
			_position.from = _anchor.transform.localPosition;
			_position.Reset();
			_position.Play(true);
			this.enabled = false;
		}else{
			_i++;
		}
	}
	
	public void AnimationOk(){
		_collider.enabled = true;
	}
}

/*
 * Once _destoryTime seconds have passed, calls _obj.OnClick_Next every frame, or destroys its own
 * object if _obj is unset.
 */
using UnityEngine;

public class HelpAutoNext : MonoBehaviour {
	public HelpSystemCommonProcess _obj;
	public float _destoryTime = 0.7f;
	private float _time = 0;

	public void Update () 
	{
		if((_time += Time.deltaTime) > _destoryTime)
		{
			if(_obj != null)
			{
				_obj.OnClick_Next(null);
			}
			else
			{
				DestroyObject(this.gameObject);
			}
		}
	}
}

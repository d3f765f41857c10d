using UnityEngine;

/// <summary>
/// Destroys its object after destroyTime seconds and tells the owning effect it ended.
/// </summary>
public class FXDestroyEvent : MonoBehaviour
{
	public float destroyTime = 5; 	//---默认特效对象存在5秒后销毁---

	GOBFx m_gobFx;

	// Use this for initialization
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		Destroy(gameObject, destroyTime);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Also runs when the object is destroyed early by other code.
	/// </summary>
	void OnDestroy()
	{
		if(m_gobFx != null)
		{
			m_gobFx.OnEndFx(base.gameObject);
		}
	}

	public void setGOBFx(GOBFx gobFx)
	{
		m_gobFx = gobFx;
	}
}

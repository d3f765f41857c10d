using UnityEngine;

/// <summary>
/// Holds the world rotation from Awake every frame, regardless of how the parent turns.
/// </summary>
public class FXFixRotation : MonoBehaviour 
{
	protected Quaternion m_Rotation = Quaternion.Euler(0,0,0);
	protected uint m_dir = 1;

	// Use this for initialization
	void Awake () 
	{
		m_Rotation = this.transform.rotation;
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.transform.rotation = m_Rotation;
	}
}

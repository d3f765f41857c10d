using UnityEngine;

/// <summary>
/// Caches the reference object's world position each frame, using its own object when none is set.
/// </summary>
public class FXMotion : MonoBehaviour 
{
	public GameObject refObject;
	protected Vector3 refPosition = Vector3.zero;

	// Use this for initialization
	void Awake () 
	{
		if(refObject == null)
		{
			refObject = gameObject;
		}

		this.updatePosition();
	}

	// Use this for initialization
	void Start () 
	{
		this.updatePosition();
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.updatePosition();
	}

	private void updatePosition()
	{
		if (refObject != null)
		{
			refPosition = refObject.transform.position;
		}
	}

	/// <summary>
	/// Keeps the last known position after refObject is destroyed; check isValid first.
	/// </summary>
	public Vector3 position 
	{
		get { return refPosition; }
	}

	public bool isValid()
	{
		if(refObject == null)
		{
			return false;
		}
		
		return true;
	}
	
}

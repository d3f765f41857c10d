using UnityEngine;

/// <summary>
/// Collider hook with no behaviour yet.
/// </summary>
public class Trigger_LoadScene : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void Awake()
	{
	}

	void OnTriggerEnter(Collider other)
	{		
	}
}

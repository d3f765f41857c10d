/*
 * Requests a camera shake once, at Start, when the owner of the attached effect matches
 * mOwnerType. setGOBFx has to be called before Start runs, otherwise nothing happens.
 */
using UnityEngine;

public class FXCameraShake : MonoBehaviour
{
	public enum OwnerType
	{
		None							= 0,
		General							= 1,
		Soldier							= 2,
		Both							= 3,
	}
	
	public OwnerType mOwnerType = OwnerType.General;
	public float delayTime;
	public float shakeTime = 0.5f;
	public Vector3 shakePos = new Vector3(0.03f, 0.03f, 0.0f);

	GOBFx m_gobFx;

	// Use this for initialization
	void Awake () 
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		if(this.mOwnerType == OwnerType.None)
		{
			return;
		}

		if(m_gobFx == null || m_gobFx.owner == null)
		{
			return;
		}
		
		GameObj owner = m_gobFx.owner;

		
		// OwnerType is tested as bit flags: Both (3) passes for generals and soldiers, and General
		// (1) passes only for generals.
		if ((owner.isGeneral() && (this.mOwnerType&OwnerType.General) != 0) || (owner.isSoldier() && (this.mOwnerType&OwnerType.Soldier) != 0))
		{
			CameraControl.Instance.CameraShake(shakePos, shakeTime, delayTime);
		}
	}

	public void setGOBFx(GOBFx gobFx)
	{
		m_gobFx = gobFx;
	}
}

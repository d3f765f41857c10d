/*
 * Each frame, while its box collider's world bounds touch the height band 0 to 0.4, passes itself
 * through cast_spell to the nearest Bullet or bullet_custom. That component is found on this
 * object or on one of its ancestors.
 */
using UnityEngine;

public class FXCollider : MonoBehaviour
{
	BoxCollider m_collider;
	bullet_custom m_box;
	Bullet m_bullet;

	void Awake()
	{
		m_collider = gameObject.collider as BoxCollider;
	}

	// Use this for initialization
	void Start ()
	{
		// Walks from this object up to the root and stops at the first transform that holds either
		// component. A Bullet on that transform wins over a bullet_custom.
		for(Transform tran=base.gameObject.transform; tran != null; tran=tran.transform.parent)
		{
			m_bullet = tran.GetComponent<Bullet>();
			if(m_bullet == null)
			{
				m_box = tran.GetComponent<bullet_custom>();
			}
			if(m_bullet != null || m_box != null)
			{
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isEnable() == true)
		{
			if(m_bullet != null)
			{
				m_bullet.cast_spell(this);
			}
			else if(m_box != null)
			{
				m_box.cast_spell(this);
			}
		}
	}

	public Bounds bounds
	{
	    get
	    {
			if(m_collider == null)
			{
				// Returns a zero-size box at the origin when there is no BoxCollider.
				return new Bounds(Vector3.zero, Vector3.zero);
			}
			return m_collider.bounds;
	    }
	}

	public bool isEnable()
	{
		if(m_collider == null)
		{
			return false;
		}
		
		// Example: bounds from y 0.5 to 1.0 start above 0.4, so the collider is off. Bounds from
		// -0.2 to 0.1 overlap the band, so it is on.
		if(m_collider.bounds.min.y > 0.4f || m_collider.bounds.max.y < 0.0f)
		{
			return false;
		}

		return true;
	}

	public bool isCollide(Bounds bounds)
	{
		if(m_collider == null)
		{
			return false;
		}
		
		return m_collider.bounds.Intersects(bounds);
	}

}

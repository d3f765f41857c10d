/*
 * Plays a two-stage ice effect. After Delay seconds, counted in FixedUpdate, it hides the child
 * fx_skill_ice02 and starts the four particle systems that Awake found by name among the children.
 */
using UnityEngine;

public class FXSkillIce : MonoBehaviour {

	public float Delay = 0.3f;
	private float time = 0;
	
	private Transform fx01;
	private ParticleSystem cold01;
	private ParticleSystem ice01;
	private ParticleSystem snow01;
	private ParticleSystem star01;

	void Awake()
	{
		ParticleSystem[] par = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in par){
			if(p.name == "p_cold_01"){
				cold01 = p;
			}else if(p.name == "p_ice_01"){
				ice01 = p;
			}else if(p.name == "p_snow_01"){
				snow01 = p;
			}else if(p.name == "p_star_01"){
				star01 = p;
			}
			
		}
		fx01 = transform.FindChild("fx_skill_ice02");
	}

	void FixedUpdate () 
	{
		if (time < Delay)
		{
			time += Time.deltaTime;
			
			// This fires only once, because after time reaches Delay the outer check skips all
			// later updates.
			if (time >= Delay)
			{
				hide1stFX();
				play2ndFX();
			}
		}
	}
	
	void play2ndFX()
	{
		cold01.Play();
		ice01.Play();
		snow01.Play();
		star01.Play();
	}

	void hide1stFX()
	{
		fx01.gameObject.SetActiveRecursively(false);
	}
}

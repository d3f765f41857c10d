/*
 * Fades an effect's mesh renderers and particle materials in and out by alpha. Awake records each
 * material's original alpha and sets it to zero. While isShow is false and the timer is under
 * AppearTime, Update calls show to scale each alpha by elapsed/AppearTime. After DisappearTime,
 * hide scales each alpha by the time left in a DurationTime window. Colors go through the first of
 * _Color, _TintColor or _EmisColor that the material has.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 破晓闪光特效中的灯笼。
/// </summary>
public class FXSkilllantern : MonoBehaviour {
	public float AppearTime = 3f;
	public float DisappearTime = 5f;
	public float DurationTime = 0.3f;
	/// <summary>
	/// Pairs each renderer with its material's original alpha, which is the full value the fade
	/// scales toward.
	/// </summary>
	private List<KeyValuePair<UnityEngine.MeshRenderer, float>> listRender = 
		new List<KeyValuePair<UnityEngine.MeshRenderer, float>>();
	private List<KeyValuePair<UnityEngine.ParticleSystem, float>> listPar = 
		new List<KeyValuePair<UnityEngine.ParticleSystem, float>>();
	private List<Animation> listAni = new List<Animation>();
	private float time;
	private bool isShow;

	#region MonoBehaviour messages

	void Awake()
	{
		Animation[] anis = gameObject.GetComponentsInChildren<Animation>();
		foreach (Animation ani in anis)
		{
			listAni.Add(ani);
		}
		
		ParticleSystem[] pars = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem par in pars)
		{
			Color val = GetMaterialColor(par.renderer.material);
			KeyValuePair<ParticleSystem, float> pair = 
				new KeyValuePair<ParticleSystem, float>(par, val.a);
			Color value = new Color(val.r, val.g, val.b, 0);
			SetMaterialColor(par.renderer.material, value);
			listPar.Add(pair);
		}
		
		MeshRenderer[] Renderers = gameObject.GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer mr in Renderers)
		{
			Color val = GetMaterialColor(mr.material);
			KeyValuePair<MeshRenderer, float> pair = 
				new KeyValuePair<MeshRenderer, float>(mr, val.a);
			Color value = new Color(val.r, val.g, val.b, 0);
			SetMaterialColor(mr.material, value);
			listRender.Add(pair);
			
		}
	}
	
	private void Update()
	{
		time += Time.deltaTime;
		if (!isShow)
		{
			if (time < AppearTime)
			{
				show();
			}
			else
			{
				isShow = true;
			}
		}
		else
		{
			// Between AppearTime and DisappearTime this branch sets isShow back to false, so the
			// flag alternates each frame and neither fade runs; after DisappearTime, hide runs
			// every frame.
			if (time > DisappearTime)
			{
				hide();
			}
			else
			{
				isShow = false;
			}
		}
	}

	#endregion


	private void show()
	{
		// Clamped to AppearTime so the factor tops out at 1; e.g. time 1.5 with AppearTime 3 and
		// original alpha 0.8 sets alpha 0.4.
		float tmpTime = 
			time > AppearTime ? AppearTime : time;
		foreach (KeyValuePair<MeshRenderer, float> pair in listRender)
		{
			MeshRenderer r = pair.Key;
			Color v = GetMaterialColor(r.material);
			v = 
				new Color(v.r, v.g, v.b, tmpTime / AppearTime * pair.Value);
			SetMaterialColor(r.material, v);
		}
		
		foreach (KeyValuePair<ParticleSystem, float> pair in listPar)
		{
			ParticleSystem r = pair.Key;
			Color v = GetMaterialColor(r.renderer.material);
			v = 
				new Color(v.r, v.g, v.b, tmpTime / AppearTime * pair.Value);
			SetMaterialColor(r.renderer.material, v);
		}
	}

	private void hide()
	{
		// Time left in the fade-out: with DisappearTime 5 and DurationTime 0.3, time 5.15 gives
		// 0.15, which is half the original alpha.
		float tmpTime = DurationTime - (time - DisappearTime);
		foreach (KeyValuePair<MeshRenderer, float> pair in listRender)
		{
			MeshRenderer r = pair.Key;
			Color v = GetMaterialColor(r.material);
			v = new Color(v.r, v.g, v.b, tmpTime / DurationTime * pair.Value);
			SetMaterialColor(r.material, v);
		}
		
		foreach (KeyValuePair<ParticleSystem, float> pair in listPar)
		{
			ParticleSystem r = pair.Key;
			Color v = GetMaterialColor(r.renderer.material);
			v = 
				new Color(v.r, v.g, v.b, tmpTime / DurationTime * pair.Value);
			SetMaterialColor(r.renderer.material, v);
		}
	}

	#region color set / get

	/// <summary>
	/// Returns the first color property the material has, checked in the order _Color, _TintColor,
	/// _EmisColor, or null for a null material or when none is found.
	/// </summary>
	public string GetMaterialColorName(Material mat)
	{
		string[] colorPropertiesNames = new string[3] {
			"_Color", 
			"_TintColor", 
			"_EmisColor" 
		};
		if (mat != null)
		{
			foreach (string str in colorPropertiesNames)
			{
				if (mat.HasProperty(str))
				{
					return str;
				}
			}
		}
		return null;
	}

	public Color GetMaterialColor(Material mat)
	{
		string name = GetMaterialColorName(mat);
		if (name == null || name == string.Empty)
		{
			// A material without a known color property reads as opaque white and ignores
			// SetMaterialColor, so it is recorded with alpha 1 but never changes.
			return Color.white;
		}
		return mat.GetColor(name);
	}

	public void SetMaterialColor(Material mat, Color c)
	{
		string name = GetMaterialColorName(mat);
		if (name == null || name == string.Empty)
		{
			return;
		}
		mat.SetColor(name, c);
	}
	#endregion
}

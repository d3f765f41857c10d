/*
 * Tints a GOBAvatar by giving it a shared lerp shader and two colors chosen by mEffect. Fire uses
 * red and yellow, ice uses blue and grey, and FX_COLOR uses the two inspector colors. appliy
 * remembers the avatar so that cancel, which also runs from OnDestroy, can call effect_shader with
 * nulls on it.
 */
using UnityEngine;

public class FXEffect : MonoBehaviour
{
	public enum FX_EFFECT
	{
		FX_NONE = 0,	//FX_EFFECT=0	LerpTexture不使用
		FX_FIRE = 1,	//FX_EFFECT=1	LerpTexture火焰颜色
		FX_ICE = 2,	//FX_EFFECT=2	LerpTexture冰冻颜色
		FX_COLOR = 3,	//FX_EFFECT=3	LerpTexture自定义颜色
	}
	
	
	public FX_EFFECT mEffect = FX_EFFECT.FX_NONE;
	public Color mEffOneColor = Color.white;
	public Color mEffTwoColor = Color.white;

	private GOBAvatar m_gobAvatar;
	/// <summary>
	/// Looked up once for the class. If the shader is not found, each effect_ method returns
	/// without touching the avatar.
	/// </summary>
	private static Shader m_LerpShader = Shader.Find("Transparent/Lerp Colored WithAlpha");

	void OnDestroy()
	{
		this.cancel();
	}
	
	public void appliy(GOBAvatar avatar)
	{
		if(avatar == null)
		{
			return;
		}
		
		// Stored even for FX_NONE, so destroying this component still calls effect_shader(null,
		// null) on that avatar.
		m_gobAvatar = avatar;
		
		if(this.mEffect == FX_EFFECT.FX_FIRE)
		{
			this.effect_fire(avatar);
		}else if(this.mEffect == FX_EFFECT.FX_ICE)
		{
			this.effect_ice(avatar);
		}else if(this.mEffect == FX_EFFECT.FX_COLOR)
		{
			this.effect_color(avatar);
		}
	}
	
	public void cancel()
	{
		if(m_gobAvatar == null)
		{
			return;
		}

		//关闭就取消后面的
		m_gobAvatar.effect_shader(null, null);
	}

	private void effect_fire(GOBAvatar avatar)
	{
		if(m_LerpShader == null)
		{
			return;
		}
		
		// iTween.Hash builds a Hashtable from alternating keys and values, here the shader's two
		// color properties.
		avatar.effect_shader(m_LerpShader, iTween.Hash("_oneColor", Color.red, "_twoColor", Color.yellow));
	}
	
	private void effect_ice(GOBAvatar avatar)
	{
		if(m_LerpShader == null)
		{
			return;
		}
		
		avatar.effect_shader(m_LerpShader, iTween.Hash("_oneColor", Color.blue, "_twoColor", Color.grey));
	}
	
	private void effect_color(GOBAvatar avatar)
	{
		if(m_LerpShader == null)
		{
			return;
		}

		avatar.effect_shader(m_LerpShader, iTween.Hash("_oneColor", this.mEffOneColor, "_twoColor", this.mEffTwoColor));
	}
}

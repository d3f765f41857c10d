/*
 * Settings panel that binds three switches to stored preferences. Awake sets each switch from its
 * current value and registers a handler, and each handler writes the new state straight back. The
 * music switch drives AudioManager index 1 and the voice switch index 2, with 1 for on and 0 for
 * off.
 */
using UnityEngine;
using GameUtility;

public class SetUI : BaseUI
{
    public CUISwitch _switchMusic;
    public CUISwitch _switchVoice;
	
	public CUISwitch _switchSkipEnter;	// 战斗跳过/开启 跳筛子动画
	
    public void Awake ()
    {
        _switchMusic.Init ((AudioManager.Instance.IsOpenVolume(1)) ? CUISwitch.SwitchStatus.On : CUISwitch.SwitchStatus.Off,
                           MusicOnSelect);
        _switchVoice.Init ((AudioManager.Instance.IsOpenVolume(2)) ? CUISwitch.SwitchStatus.On : CUISwitch.SwitchStatus.Off,
                           VoiceOnSelect);
		
		_switchSkipEnter.Init(CheckManager.Instance.IsSkipBattleEnter()?CUISwitch.SwitchStatus.On : CUISwitch.SwitchStatus.Off, SkipEnterOnSelect);
    }

    //小写音乐开关
    public void MusicOnSelect (CUISwitch.SwitchStatus statu)
    {
        AudioManager.Instance.OpenVolume (1, (statu == CUISwitch.SwitchStatus.On) ? 1 : 0);
    }
    // 小写声音开关
    public void VoiceOnSelect (CUISwitch.SwitchStatus statu)
    {
        AudioManager.Instance.OpenVolume (2, (statu == CUISwitch.SwitchStatus.On) ? 1 : 0);
    }
	
	// 跳入战斗(跳过筛子)开关
	public void SkipEnterOnSelect(CUISwitch.SwitchStatus statu)
	{
		CheckManager.Instance.SetSkipBattleEnter((statu == CUISwitch.SwitchStatus.On) ? true : false);
	}

    //退出游戏
    public void OnClick_Exit ()
    {
        if (GameMain.UseGamePlusLogin)
        {
            // With the platform login, logout goes through PlatformInterface; otherwise the
            // connection drops and the login scene loads with a black fade.
            PlatformInterface.StartLogout();
        }
        else
        {
            NetworkManager.Instance.Disconnect();
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_FadeInOut_Black);
        }
    }
    //关闭面板
    public void OnClick_Close ()
    {
        // Destroys the panel object rather than hiding it.
        GameObject.Destroy (this.gameObject);
    }
}

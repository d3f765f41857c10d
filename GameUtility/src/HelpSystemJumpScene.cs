/*
 * Tutorial jump button. Start optionally unlocks _openFunctions. OnClick_Jump sends _sendMessage
 * to the registered UI named _targetUI when both are set. Otherwise it loads _scene unless _scene
 * is Scene_Null.
 */
using UnityEngine;

public class HelpSystemJumpScene : MonoBehaviour {

    public bool _isOpen = false;
    public SysFunctions _openFunctions;

    public SceneDefine         _scene = SceneDefine.Scene_Null;

    public string _targetUI = string.Empty;

    public string _sendMessage = string.Empty;

    #region MonoBehaviour messages

    public void Start()
    {
        if(_isOpen)
            TutorialManager.Instance.OpenSysFunction(_openFunctions);
    }

    #endregion

    public void OnClick_Jump()
    {
        if (_targetUI != string.Empty && _sendMessage != string.Empty)
        {
            BaseUI targetUI = InterfaceManager.Instance.getRegisterUI(_targetUI);
            if (targetUI != null)
            {
                targetUI.SendMessage(_sendMessage, SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (_scene != SceneDefine.Scene_Null)
        {
            SceneManager.Instance.LoadScene(_scene);
        }
    }
}

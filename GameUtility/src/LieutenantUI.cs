/*
 * Scene host for the assist screen. Start sets the top bar's back action, takes the selected hero
 * uid from CheckManager and passes it to LieutenantShowGeneralModel and the hero frame. The back,
 * star and level-up buttons can write that uid back to CheckManager before leaving, so the next
 * scene keeps the same hero.
 */
using UnityEngine;

public class LieutenantUI : BaseUI
{
    public GeneralFrame _frame;
    public LieutenantShowGeneralModel _lieutenantShowGeneralModel;

    private uint _generalUID;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.lieutenantUI = this;
    }

    public override void Start()
    {
        base.Start();

        InterfaceManager.Instance.commonTopUI.Init(Dlg_Back, "fujiang");
        _generalUID = CheckManager.Instance.checkGeneralListControlUID();
        _lieutenantShowGeneralModel.Init(_generalUID);
        _frame.Show(_generalUID);
    }

    public void UpdateGeneralInfo()
    {
        if (_frame != null)
            _frame.ReLoad();
    }

    public void Dlg_Back()
    {
        Debug.Log("返回键按下了");

        // The uid is written back only when a return scene is set and a hero was selected.
        if (SceneManager.Instance.returnSceneID > 0 && this._generalUID > 0)
            CheckManager.Instance.setGeneralListControlUID(this._generalUID);

        SceneManager.Instance.ReturnScene(SceneDefine.Scene_Info);
    }

    public void OnClick_RisingStar()
    {
        Debug.Log("升星键按下了");

        if (this._generalUID > 0)
            CheckManager.Instance.setGeneralListControlUID(this._generalUID);

        // The return scene is cleared, then set to this scene unless the previous scene id was 12;
        // the level-up button does the same with 3.
        SceneManager.Instance.returnSceneID = 0;
        if (SceneManager.Instance.prevSceneID != 12)
        {
            SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
        }
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralStar);
    }

    public void OnClick_LevelUp()
    {
        Debug.Log("升级键按下了");

        if (this._generalUID > 0)
            CheckManager.Instance.setGeneralListControlUID(this._generalUID);

        SceneManager.Instance.returnSceneID = 0;

        if (SceneManager.Instance.prevSceneID != 3)
        {
            SceneManager.Instance.returnSceneID = SceneManager.Instance.sceneID;
        }
        // Opens the property scene on its upgrade page.
        PropertyUI.CURR_PAGE = General_Page.General_Upgarde;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
    }

    public void OnClick_Camp()
    {
        Debug.Log("回营键按下了");
    }
}

/*
 * Runs the friend screen. Each switch button loads a model prefab named after the button under
 * _drawPoint, and the chosen button gets a different sprite. The top bar's back button loads the
 * info scene when _bakUI is empty; otherwise it reopens that UI with the same camera and destroys
 * this one.
 */
using UnityEngine;

public class FriendUI : BaseUI
{
    public Transform _drawPoint;
    public UIButton[] _btnSwitch;

    /// <summary>
    /// The switch button whose model is currently shown.
    /// </summary>
    private GameObject _cusObj;
    public Camera _camera;
    public string _bakUI = string.Empty;

    public override void Awake()
    {
        base.Awake();
        InterfaceManager.Instance.commonTopUI.Init(BtnBackOnClick, "friend");
    }

    public void Init(Camera cam)
    {
        _camera = cam;
    }

    public override void Start()
    {
        base.Start();
        // The first switch button is opened by default.
        ShowModels(_btnSwitch[0].gameObject);
    }

    public void OnClick_Switch(GameObject obj)
    {
        ShowModels(obj);
    }

    public void ShowModels(GameObject obj)
    {
        // Clicking the current button again changes nothing.
        if (_cusObj == obj)
        {
            return;
        }

        foreach (Transform t in _drawPoint)
        {
            Destroy(t.gameObject);
        }

        _cusObj = obj;
        foreach (UIButton btn in _btnSwitch)
        {
            if (btn.gameObject == obj)
            {
                // The chosen button's sprite name comes from global string 8027, the others from
                // 8028.
                btn.tweenTarget.GetComponent<UISprite>().spriteName = GameConfig.Instance.GetGloableString(8027);
            }
            else
            {
                btn.tweenTarget.GetComponent<UISprite>().spriteName = GameConfig.Instance.GetGloableString(8028);
            }
        }
         
        // The prefab path ends with the button's GameObject name, so each button must be named
        // after its model prefab. The model then receives Init with the camera by SendMessage.
        Transform trans = (Instantiate(ResourceManager.Load("UIPerfab/Friend/Models/" + _cusObj.transform.name)) as GameObject).transform;
        trans.parent = _drawPoint;
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = new Vector3(1, 1, 1);
        trans.SendMessage("Init", _camera);
    }

    public void BtnBackOnClick()
    {
        if (_bakUI == string.Empty)
        {
            SceneManager.Instance.LoadScene(SceneDefine.Scene_Info, SceneEffect.SceneEffect_FadeOut_BG);
        }
        else
        {
            InterfaceManager.Instance.LoadUI(_bakUI, 0.0f).transform.SendMessage("Init", _camera);
            Destroy(gameObject);
        }
    }

    public void DestoryMy()
    {
        Destroy(gameObject);
    }
}

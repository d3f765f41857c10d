/*
 * Shows the post-battle upgrade suggestions. At Awake it removes the link for any feature the
 * tutorial has not opened, and it removes the whole panel when three or more links go. The table
 * is laid out again on the second LateUpdate, and after half a second the component turns itself
 * off. Close only works after that half second. Each click handler sets the page the property
 * screen should open on, where needed, and then loads a scene.
 */
using UnityEngine;

public class PostwarUpgradeUI : MonoBehaviour
{

    public GameObject _risingStar;
    public GameObject _LevelUp;
    public GameObject _getGeneral;
    public GameObject _skillUp;
    public GameObject _showFight;
    public GameObject _showSoldierUp;
    public UITable   _table;

    int _fps = 0;
    float _time = 0;
    // Use this for initialization
    public  void  Awake() { 
      // This counts the links removed. Once it reaches 3, the panel is not worth showing.
      int flag = 0;
      if(_risingStar != null && !TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Star))
      {
            flag ++;
            GameObject.Destroy(_risingStar);
        }
        if(_LevelUp != null && !TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Upgrade))
        {
            flag ++;
            GameObject.Destroy(_LevelUp);
        }
       if(_getGeneral != null && !TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Recruit))
        {
                flag ++;
            GameObject.Destroy(_getGeneral);
        }
       if(_skillUp != null && !TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Info))
        {
                flag ++;
            GameObject.Destroy(_skillUp);
        }
       if(_showFight != null && !TutorialManager.Instance.isOpenSysFunction(SysFunctions.MiliBook_Compose))
       {
                flag ++;
            GameObject.Destroy(_showFight);
        }
       // The soldier upgrade link also needs the given regional map to be completed.
       if (_showSoldierUp != null && (!TutorialManager.Instance.isOpenSysFunction(SysFunctions.General_Info) || !(Player.Instance.isCompletedRegionialMap(1002004))))
       {
           flag ++;
           GameObject.Destroy(_showSoldierUp);
       }
        if (flag >= 3)
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    public  void  LateUpdate () {
        // Destroy takes effect at the end of the frame, so the table is laid out again on the
        // second frame, once the removed links are gone.
        _fps++;
        if(_fps == 2)
        {
            _table.Reposition();
        }
	}

    public  void  Update()
    {
        _time += Time.deltaTime;
        if(_time > .5f)
        {
            // Turning the component off stops Update and LateUpdate. _time then stays above half a
            // second, so Close keeps working.
            this.enabled = false;
        }
    }

    public  void OnClick_Close()
    {
        // Clicks in the first half second are ignored, so a click carried over from the battle
        // cannot close the panel at once.
        if(_time > .5f)
            GameObject.Destroy(this.gameObject);
    }

    public  void OnClick_SoldierLvup()
    {
        // These static fields tell the property screen which page and sub-page to open on after
        // the scene loads.
        PropertyUI.CURR_PAGE = General_Page.General_Equip;
        PropertyUI.CURR_SUBPAGE = General_SubPage.Solider;
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
    }

   public  void OnClick_ShowRisingStar ()  {
        SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralStar);
    }

   public  void OnClick_ShowLevelUp() {
       PropertyUI.CURR_PAGE = General_Page.General_Upgarde;
       SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
   }

   public  void OnClick_ShowGetGeneral() {
       SceneManager.Instance.LoadScene(SceneDefine.Scene_GeneralRecruit);
    }

   public  void OnClick_ShowSkillUp() {
       SceneManager.Instance.LoadScene(SceneDefine.Scene_Property);
    }

   public  void OnClick_ShowFight() {
       SceneManager.Instance.LoadScene(SceneDefine.Scene_Compose);
    }
}

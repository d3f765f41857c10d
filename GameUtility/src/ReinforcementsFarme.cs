/*
 * Fills one reinforcement card and, on confirmation, records the chosen reinforcement and reloads
 * the ready scene. The card shows the player's level and name, the assisting general in rank
 * colour, the aid skill or the general's description, and the portrait. A prefix on the assist
 * line differs for friends and others. If the reinforcement has no general, or GameConfig has no
 * entry for it, the assist and content lines are left empty.
 */
using UnityEngine;

public class ReinforcementsFarme : MonoBehaviour {

    public UIDragCamera _dragCamera;
    public UILabel _labName;
    public UILabel _labAssist;
    public UILabel _labContent;
    public UISprite _sprFace;
    public UISprite _sprBg;

    private Reinforcements _info;

    public void Init(Reinforcements info , UIDraggableCamera camera) {
        _info = info;
        // Hooks the card into the shared draggable camera so that dragging on the card scrolls the
        // list.
        _dragCamera.draggableCamera = camera;
        _labName.text = "Lv" + _info.simplePlayer.Level + " " + _info.simplePlayer.Name;

        GeneralInfo general = null; 
        if (_info.basicGeneral != null) {
            general = GameConfig.Instance.GetGeneralInfo(_info.basicGeneral.simpleGeneral.id);
            if(general != null){
                _labAssist.text = GameConfig.Instance.GetGloableString(8077)+": [" + GameUtility.Util.GetGeneralColor(general.Rank) + "]" + general.Name + "[-]";

                AidSkillInfo aidInfo = GameConfig.Instance.GetAidSkillInfoByGeneralType(general.nType);
                if(aidInfo != null){
                    // The aid skill name is shown in red, followed by its description. A general
                    // type with no aid skill falls back to the general's own description.
                    string des = string.Format("[FF0000]{0}:[-] {1}",aidInfo.Name,aidInfo.Des);
                    _labContent.text = des;
                }else{
                    _labContent.text = general.Des;
                }
                GameUtility.Util.setUISpriteImage(_sprFace, general.HeadIcon2);
                // The portrait keeps its sprite's width while its height is capped at 220. For
                // example, an outer rect of 180x260 gives a scale of (180, 220, 1).
                _sprFace.gameObject.transform.localScale = new Vector3(_sprFace.sprite.outer.width, _sprFace.sprite.outer.height > 220 ? 220 : _sprFace.sprite.outer.height,1);

            }
        }

        

        // With no usable general, both lines are cleared, which also wipes any assist text already
        // written. Otherwise only the colour-marked prefix and the friend suffix on the name
        // depend on isFriend.
        if (_info.basicGeneral == null || general == null) {
            _labAssist.text = string.Empty;
            _labContent.text = string.Empty;
        }else if (_info.isFriend()) {
            _labName.text = _labName.text + GameConfig.Instance.GetGloableString(8074);
            _labAssist.text = "[FF0000]"+ GameConfig.Instance.GetGloableString(8075) +"[-]" + _labAssist.text;
        }else {
            _labAssist.text = "[19CFFF]" + GameConfig.Instance.GetGloableString(8076) + "[-]" + _labAssist.text;
        }
    }

    public void OnClick_Ok() {
        FriendManager.Instance.setReinforcements(_info);
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready);
    }
}

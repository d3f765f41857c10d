/*
 * A reward panel that starts hidden. ShowReward shows it and fills a title, a text and three slots
 * for one of four modes. The first three modes fill the slots with items and the fourth with
 * generals. Close hides it again.
 */
using UnityEngine;
using torvaro;

public class IkkitousenReward : MonoBehaviour {
    public UILabel _labTitle;
    public UILabel _labContent;
    public SimpleCommonControl[] _item;

    public void Awake() {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// The panel is activated before the mode is checked, so an unknown mode leaves it visible with
    /// its previous text and slots. _item must hold at least three controls.
    /// </summary>
    public void ShowReward(IkkitousenMode mode)
    {
        gameObject.SetActiveRecursively(true);
        if (mode == IkkitousenMode.BAI_REN_LIAN_ZHAN)
        {
            _labTitle.text = GameConfig.Instance.GetGloableString(8651);
            _labContent.text = GameConfig.Instance.GetGloableString(8661);
            _item[0].setItem(1027);
            _item[1].setItem(1028);
            _item[2].setItem(1029);
        }
        else if (mode == IkkitousenMode.YI_FU_DANG_GUAN)
        {
            _labTitle.text = GameConfig.Instance.GetGloableString(8652);
            _labContent.text = GameConfig.Instance.GetGloableString(8662);
            _item[0].setItem(2007);
            _item[1].setItem(2008);
            _item[2].setItem(2009);
        }
        else if (mode == IkkitousenMode.BI_WU_JING_JI)
        {
            _labTitle.text = GameConfig.Instance.GetGloableString(8653);
            _labContent.text = GameConfig.Instance.GetGloableString(8663);
            _item[0].setItem(3007);
            _item[1].setItem(3008);
            _item[2].setItem(3009);
        }
        else if (mode == IkkitousenMode.JIN_GUO_YING_JIE)
        {
            _labTitle.text = GameConfig.Instance.GetGloableString(8654);
            _labContent.text = GameConfig.Instance.GetGloableString(8664);
            _item[0].setGeneral(1101);
            _item[1].setGeneral(1102);
            _item[2].setGeneral(1103);
        }
        else {
            return;
        }

    }

    public void OnClick_Close()
    {
        gameObject.SetActiveRecursively(false);
    }
}

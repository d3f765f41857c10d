/*
 * Fills a pre-battle card for one BattleGeneral. updateInfo copies the general's rank background,
 * name, level, hit points, attack, soldier count, head icon and star count into whichever NGUI
 * labels and sprites are assigned, and skips each one whose field is unset. It then caches the
 * material of each child widget. updateRenderShader swaps the shader on those cached materials,
 * and OnDestroy puts back the shader looked up in Awake, so shader swaps only take effect after
 * updateInfo has run at least once.
 */
using UnityEngine;

public class ReadyGeneralItem : MonoBehaviour
{
    public Camera _itemCamera;
    public UISprite _generalImage;
    public UILabel _labName;
    public UILabel _labLevel;
    public UILabel _labHp;
    public UILabel _labScore;
    public UILabel _labLeadNum;
    public UISprite _star_bg;
    public GameObject _star;
    public GameObject _starParent;
    public UISprite _loseMark;


    private BattleGeneral _general;
	/// <summary>
	/// Filled by updateMaterialList. It stays null until updateInfo runs, and while it is null
	/// updateRenderShader does nothing.
	/// </summary>
	private Material[] materialList;
    private Shader defaultShader;
	
    public void Awake()
    {
		// Looked up once so that OnDestroy can restore it on the cached materials.
		defaultShader = Shader.Find("Transparent/WithAlphaMap");
    }
    
    public BattleGeneral general
    {
        get
        {
            return _general;
        }
        set
        {
            _general = value;
        }
    }

    public Camera itemCamera
    {
        get
        {
            return _itemCamera;
        }
    }

    public void updateInfo ()
    {
        updateGeneralAttr();
		updateMaterialList();
    }
	
	private void updateMaterialList()
	{
		// Rebuilt on each updateInfo so widgets added since the last call are included; the array
		// has one slot per widget found.
		UIWidget[] widgetList = GetComponentsInChildren<UIWidget>();
		materialList = new Material[widgetList.Length];
		int i = 0;
	    foreach (UIWidget widget in widgetList)
		{
			materialList[i++] = widget.material;
		}
	}
	
	private void updateGeneralAttr()
    {
        // With no general assigned the method returns before touching any widget, so the card
        // keeps whatever it showed before.
        BattleGeneral general = _general;
        if(general == null)
        {
            return;
        }
        if (_star_bg != null)
        {
            string StarImg = "moji";

            // Maps rank to a background sprite name, e.g. rank 4 gives "purple" and rank 6 gives
            // "red"; rank 1 and any rank outside 1 to 6 keep "moji".
            switch(general.generalInfo.Rank)
            {
                case 6:
                StarImg = "red";
                break;
                case 4:
                StarImg = "purple";
                break;
                case 5:
                StarImg = "orange";
                break;
                case 2:
                StarImg = "green";
                break;
                case 3:
                StarImg = "blue";
                break;
                case 1:
                StarImg = "moji";
                break;
            }

            if(StarImg != string.Empty)
            {
                GameUtility.Util.setUISpriteImage(_star_bg, StarImg);
            }            
        }

        updateName(general.generalInfo.Name);

        updateLevel(general.level);

        updateHp(general.hp,general.maxHp);

        updateAtk(general.atk);

        updateSoldierNum(general.soldierNum, general.maxSoldierNum);

        updateGeneralImage(general.generalInfo.HeadIcon2);

        updateGeneralStar(general.star);

    }

    private void updateName(string value)
    {
        if (_labName == null)
            return;

        _labName.text = value;
    }

    private void updateLevel(int value)
    {
        if (_labLevel == null)
            return;
        // The {0:d} format prints the integer in plain decimal, e.g. 42 becomes "42".
        _labLevel.text = string.Format("{0:d}", value);
    }

    private void updateHp(int hp, int hp_max)
    {
        if (_labHp == null)
            return;
        // Shows current over maximum, e.g. hp 350 with max 500 gives "350/500".
        _labHp.text = string.Format("{0:d}/{1:d}", hp, hp_max);
    }

    private void updateAtk(int value)
    {
        if (_labScore == null)
            return;
        _labScore.text = string.Format("{0:d}", value);
    }

    private void updateSoldierNum(int count,int maxCount)
    {
        if (_labLeadNum == null)
            return;
        _labLeadNum.text = string.Format("{0:d}/{1:d}", count, maxCount);
    }

    private void updateGeneralImage(int value)
    {
        if(_generalImage == null)
        return;
        GameUtility.Util.setUISpriteImage(_generalImage, value);
    }

    void updateGeneralStar(int value)
    {
        if (_star == null)
            return;

        // Each child of _star is named by its star number. Children whose number is at most value
        // are shown and the rest are hidden through alpha, so value 3 shows "1", "2" and "3".
        // int.Parse throws if a child's name is not an integer.
        foreach (Transform child in _star.transform)
        {
            if (int.Parse(child.name) <= value)
            {
                child.GetComponent<UISprite>().alpha = 1; 
            }
            else
            {
                child.GetComponent<UISprite>().alpha = 0; 
            }
        }
    }
    
    public void setDeath(bool death)
    {
        if(_loseMark == null)
        return;

        _loseMark.gameObject.active = death;
    }
    public void showStarPanel(bool show)
    {
        if (_starParent == null)
            return;
        // Turning the panel on re-runs updateInfo, so the stars and labels match the current
        // general.
        _starParent.SetActiveRecursively(show);
        if (show)
        {
            this.updateInfo();
        }
    }
	
	/// <summary>
	/// Sets shader s and the given hide flags on each cached material and resets its tint to white;
	/// null slots are skipped.
	/// </summary>
	public void updateRenderShader(Shader s, HideFlags hideFlags)
    {
		if(materialList == null)
		{
			return;
		}
		foreach (Material m in materialList) 
		{
			if(m != null)
			{
				m.shader.hideFlags = hideFlags;
				m.hideFlags = hideFlags;
				m.color = Color.white;
				m.shader = s;
			}
		}
	}

    void OnDestroy()
    {
		// Restores the shader found in Awake, with default hide flags, on the cached materials.
		updateRenderShader(defaultShader, HideFlags.None);
    }
}

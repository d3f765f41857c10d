/*
 * Runs the start screen in two phases. While the update check runs, Update cycles dots on the help
 * label and each SecondUpdate calls UpdateData.CheckUpdate. CheckUpdateCompleted starts the
 * loading phase, which loads game data, shows a random tip and plays the color tweens. In that
 * phase Update fills the progress bar over _loadingTime and then loads the login scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;


public class StartLoadingUI : BaseUI
{
    public UIFilledSprite _loadingSpr;
    public UILabel _labHelp;
    public float _loadingTime = 2.0f;

    private float _time = 0f;
    float _checktime = 0;
    private TweenColor[] mTColorArray;
    /// <summary>
    /// True during the update check and false once loading has begun.
    /// </summary>
    private bool mUpdateMark = true;
    string _strp = "...";

    List<string> mTips = new List<string>();

    public override void Awake()
    {
        base.Awake();

        InterfaceManager.Instance.startLoadingUI = this;
    }

	public override void Start ()
    {
        base.Start();

        // The tweens are sampled at their start and disabled, so they hold still until LoadGame
        // resets and plays them.
        mTColorArray = gameObject.GetComponentsInChildren<TweenColor>();

        if (mTColorArray != null)
        {
            foreach (TweenColor tcolor in mTColorArray)
            {
                tcolor.Sample(0.0f, false);
                tcolor.enabled = false;
            }
        }
    }

    public override void Update()
    {
        base.Update();

        if (!mUpdateMark)
        {
            // The scene loads once elapsed time passes _loadingTime + 0.4, and disabling this
            // component prevents a second load. With the default 2 s, the bar is full at 2 s and
            // the scene loads after 2.4 s.
            if ((_time += Time.deltaTime) > (_loadingTime + 0.4f))
            {
                SceneManager.Instance.LoadScene(SceneDefine.Scene_Login, SceneEffect.SceneEffect_Null);
                this.enabled = false;
            }

            _loadingSpr.fillAmount = Mathf.Clamp(_time / _loadingTime, 0.0f, 1.0f);
        }
        else
        {
            if (_labHelp != null)
            {
                _checktime += Time.deltaTime;
                if (_checktime >= 0.65f)
                {
                    _checktime = 0f;
                    // The dots cycle 4, 1, 2, 3, 4: "..." pads to "....", which then resets to
                    // empty and pads to ".".
                    if (_strp.Length >= 4)
                    {
                        _strp = string.Empty;
                    }
                    _strp = _strp.PadRight(_strp.Length + 1, '.');
                    _labHelp.text = "正在检测游戏版本与资源，请稍等" + _strp;
                }
            }
        }
    }

    public override void SecondUpdate()
    {
        base.SecondUpdate();

        CheckUpdate();
    }

    void LoadGame()
    {
        mUpdateMark = false;

        GameUtility.Util.gameMain.LoadData();

        LoadTipsDictionary();

        if (mTips.Count > 0)
            _labHelp.text = mTips[Random.Range(0, mTips.Count)];

        if (mTColorArray != null)
        {
            foreach (TweenColor tcolor in mTColorArray)
            {
                tcolor.Reset();
                tcolor.Play(true);
            }
        }
    }

    void LoadTipsDictionary()
    {
        string filename = "config/loadingtips.csv";
        DataTable dt = null;

        // On a read failure or an empty table, the tip list stays as it was.
        if (!GameConfig.Instance.OpenCSVFile(ref dt, filename))
        {
            GameUtility.Util.Log(string.Format("load '{0}' error.", filename));
            return;
        }

        if (dt.Rows.Count <= 0)
        {
            GameUtility.Util.Log(string.Format("Parse '{0}' error.", filename));

            return;
        }

        foreach (DataRow dr in dt.Rows)
        {
            mTips.Add(dr["Tips"].ToString());
        }
    }

    void CheckUpdate()
    {
        UpdateData.CheckUpdate();
    }

    public void CheckUpdateCompleted()
    {
        LoadGame();
    }
}

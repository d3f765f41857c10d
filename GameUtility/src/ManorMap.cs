/*
 * Builds one manor tile per child of the point list and routes reap results back to the matching
 * tile. DrawLevel clears the draw parent and fetches manor info for type 1 from the game config.
 * It then instantiates a prefab at each point's local position and gives it the info entry at the
 * same running index, so points and infos are paired by order. Awake registers the instance with
 * the interface manager so that OnRecvReapManorNtf can be reached.
 */
using System.Collections.Generic;
using UnityEngine;
using GameUtility;

public class ManorMap : MonoBehaviour
{
    public Transform _pointList;
    public Transform _drawPoint;

    public void Awake()
    {
        InterfaceManager.Instance.manorMap = this;
    }

    public void Start()
    {
        DrawLevel();
    }

    public void RefreshSelectCommon()
    {
        DrawLevel();
    }
    private void DrawLevel()
    {
        // Old tiles are destroyed first so that a refresh does not stack duplicate tiles under the
        // draw parent.
        foreach (Transform drawPoint in _drawPoint)
        {
            Destroy(drawPoint.gameObject);
        }
        List<ManorInfo> manorInfoList = new List<ManorInfo>();
        GameConfig.Instance.GetManorInfoList(ref manorInfoList, 1);

        int count = 0;
        foreach (Transform pointTransform in _pointList)
        {
            GameObject o = null;
            try
            {
                o = Instantiate(ResourceManager.Load("UIPerfab/Manor/ManorCommon") as GameObject) as GameObject;
            }
            catch
            {
                GameUtility.Util.Log("Can not load building level");
                // A failed load skips this point without advancing count, so later points take the
                // info entry this one would have used.
                continue;
            }

            if (o == null)
            {
                GameUtility.Util.Log("Can not load building level");
                continue;
            }
            o.transform.parent = _drawPoint;
            o.transform.localPosition = pointTransform.localPosition;
            o.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            o.transform.localScale = new Vector3(1, 1, 1);
            // The index is count, not the point's position: if the second of three points fails to
            // load, the third point receives manorInfoList[1].
            o.transform.GetComponent<ManorSelectCommon>().Init(manorInfoList[count]);

            count++;
        }
    }

    public void OnRecvReapManorNtf(int Errcode, int manor_id)
    {
        // The matching tile's charge icon is shown again before the error check, so it comes back
        // whether the reap succeeded or not.
        ManorSelectCommon[] Commons = _drawPoint.GetComponentsInChildren<ManorSelectCommon>();
        if (Commons != null)
        {
            foreach (ManorSelectCommon Common in Commons)
            {
                if (Common != null && Common.manorID == manor_id)
                {
                    Common.ResetSprCharge();
                    break;
                }
            }
        }

        if (Errcode != 0)
        {
            InterfaceManager.Instance.NoticeErrcode(Errcode);
        }
        else
        {
            // On success, RefreshMoney is sent up the hierarchy to whichever parent handles it.
            transform.SendMessageUpwards("RefreshMoney");
            InterfaceManager.Instance.NoticeMessage(GameConfig.Instance.GetGloableString(8061));
        }
    }
}

/*
 * Fills a UIGrid with one FriendUIBookFarme row per military-book fight record from FriendManager,
 * sorted by MiniBookFightPlayerCompler. The rows share the draggable camera, whose viewport Init
 * points at the given camera.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class FriendUIBookModels : MonoBehaviour
{
    public UIGrid _drawPoint;
    public GameObject _frame;

    public UIDraggableCamera _dragCamera;
    

    public void Start() 
    {
        DrawFrame();
    }

    public void Init(Camera camera)
    {
        _dragCamera.GetComponent<UIViewport>().sourceCamera = camera;
    }

    private void DrawFrame()
    {
        foreach (Transform t in _drawPoint.transform)
        {
            Destroy(t.gameObject);
        }

        // Rows follow the order set by MiniBookFightPlayerCompler.
        List<MiniBookFightPlayerInfo> dicInfo = FriendManager.Instance.getMiliBookFightPlayerList();
        dicInfo.Sort(new MiniBookFightPlayerCompler());

        foreach (MiniBookFightPlayerInfo frineInfo in dicInfo)
        {
            Transform trans = (Instantiate(_frame) as GameObject).transform;
            trans.parent = _drawPoint.transform;
            trans.localScale = new Vector3(1, 1, 1);
            trans.GetComponent<FriendUIBookFarme>().Init(frineInfo, _dragCamera);
        }

        _drawPoint.Reposition();
    }
}

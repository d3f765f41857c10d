/*
 * Builds the scrollable list of reinforcement cards. Callers fill _ReinforcementsList through
 * clearReinforcements and addReinforcements, and Start draws one ReinforcementsFarme per entry, so
 * only entries added before Start appear. OnClick_Remove clears the chosen reinforcement in
 * FriendManager and reloads the ready scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReinforcementsUIModels : MonoBehaviour {

    public UITable _drawPoint;
    public GameObject _frame;
    public UIDraggableCamera _dragCamera;

    private List<Reinforcements> _ReinforcementsList = new List<Reinforcements>();

    public void Start() {
        DrawFrame();

        // The tutorial check for the reinforcement screen opening runs after the cards are built.
        TutorialManager.Instance.checkCompletedWaitGuide(GuideWaitTypes.Rein_open);
    }

    public void clearReinforcements()
    {
        _ReinforcementsList.Clear();
    }

    public void addReinforcements(Reinforcements info) {
        _ReinforcementsList.Add(info);
    }

    private void DrawFrame() {
        // Existing children are destroyed first so that drawing again does not stack old cards
        // under the table.
        foreach (Transform t in _drawPoint.transform) {
            Destroy(t.gameObject);
        }
            
        foreach (Reinforcements info in _ReinforcementsList) {
            Transform tran = (Instantiate(_frame) as GameObject).transform;
            tran.parent = _drawPoint.transform;
            // Scale is reset to 1 after reparenting, and the table is repositioned once, after
            // every card has been added.
            tran.localScale = new Vector3(1, 1, 1);
            tran.GetComponent<ReinforcementsFarme>().Init(info,_dragCamera);
        }
        _drawPoint.Reposition();
    }

    public void OnClick_Remove() {
        FriendManager.Instance.removeReinforcements();
        SceneManager.Instance.LoadScene(SceneDefine.Scene_Ready);
    }
}

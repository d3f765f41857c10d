/*
 * Creates and destroys one instance of UIPrefab on demand. Show instantiates it only when no live
 * instance exists, Hide destroys it and clears the reference, and Toggle chooses between the two.
 */
using UnityEngine;

public class UIPanelSwitcher : MonoBehaviour
{
    
    public GameObject UIPrefab;
    
    
    
    GameObject _UIInstace;
    
    public void Show()
    {
        // The bool cast is false both for null and for an instance Unity has already destroyed.
        if ((bool)_UIInstace)
        {
            return;
        }
        Hide();
        
        _UIInstace = Instantiate(UIPrefab) as GameObject;
    }
    
    public void Hide()
    {
        if (_UIInstace != null)
        {
            Destroy(_UIInstace);
            _UIInstace = null;
        }
    }
    
    public void Toggle()
    {
        
        if (_UIInstace != null)
        {
            Hide();
        }
        else
        {
            Show();
        }
    }
    
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Tags an object as a tutorial target by name; if sourceName is empty, Awake uses the GameObject
 * name instead.
 */
using UnityEngine;

public class HelpSource : MonoBehaviour {

    public string sourceName;

    #region MonoBehaviour messages

    
    public void Awake()
    {
        if ((sourceName == null) || (sourceName == string.Empty))
        {
            sourceName = name;
        }   
    }

    public void Start()
    {
        
    }

    #endregion

    
    
    
}

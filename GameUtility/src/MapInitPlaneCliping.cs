/*
 * Each frame, sets the panel's clip width to the UI camera's pixel width and keeps its other clip
 * values.
 */
using UnityEngine;

public class MapInitPlaneCliping : MonoBehaviour
{
    public UIPanel _plane;
    public Camera _uiCamera;

    public void Update()
    {
        if(_plane != null && _uiCamera != null)
        {
            Vector4 clipRange = _plane.clipRange;
            clipRange.z = _uiCamera.pixelWidth;
            _plane.clipRange = clipRange;
        }
    }
}

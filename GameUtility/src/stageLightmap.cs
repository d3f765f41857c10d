/*
 * On Start, installs the assigned textures as the scene's far lightmaps, in array order, and
 * switches to non-directional lightmaps; a null array leaves the settings unchanged.
 */
using UnityEngine;

public class stageLightmap : MonoBehaviour
{
    public Texture2D[] _lightMap;
    public void Start()
    {
        if (_lightMap == null)
        {
            return;
        }
        LightmapData[] lgLightMap = new LightmapData[_lightMap.Length];
        for (int i = 0; i < _lightMap.Length; i++)
        {
            lgLightMap[i] = new LightmapData();
            lgLightMap[i].lightmapFar = this._lightMap[i];
        }
        LightmapSettings.lightmaps = lgLightMap;
        LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
    }

}

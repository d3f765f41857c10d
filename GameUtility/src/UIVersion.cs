/*
 * At start, sets the UILabel on the same object to "Version:" followed by the app version from
 * AutoUpdateManager.
 */
using UnityEngine;

public class UIVersion : MonoBehaviour
{
    void Start()
    {
        UILabel label = this.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = "Version:" + AutoUpdateManager.Instance.getAppVersion();
        }
    }
}

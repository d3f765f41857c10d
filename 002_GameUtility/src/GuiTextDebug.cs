using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On-screen debug log (GameMain adds it when showDebugGui is set): shows the last lines that
/// Util.Log wrote, newest at the bottom.
/// </summary>
public class GuiTextDebug : MonoBehaviour
{
    const int MAX_LINES = 20;

    List<string> m_lines = new List<string>();

    public void Log(string text)
    {
        m_lines.Add(text);
        if (m_lines.Count > MAX_LINES)
        {
            m_lines.RemoveAt(0);
        }
    }

    public void OnGUI()
    {
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Join("\n", m_lines.ToArray()));
    }
}

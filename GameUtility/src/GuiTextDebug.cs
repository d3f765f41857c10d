using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On-screen debug log (GameMain adds it when showDebugGui is set): a label that shows the last
/// lines Util.Log wrote, newest at the bottom.
/// </summary>
public class GuiTextDebug : MonoBehaviour
{
    const int MAX_LINES = 20;

    List<string> m_lines = new List<string>();
    UILabel m_label;

    public void Log(string text)
    {
        m_lines.Add(text);
        if (m_lines.Count > MAX_LINES)
        {
            m_lines.RemoveAt(0);
        }

        if (m_label == null)
        {
            m_label = NGUITools.AddWidget<UILabel>(gameObject);
        }
        m_label.text = string.Join("\n", m_lines.ToArray());
    }
}

using UnityEngine;

/// <summary>
/// Marks a button whose children hold its tweens and sprite; CreateNameUI finds the buttons by
/// this component and their names ("BtnOk", "BtnRand") and plays the tweens itself.
/// </summary>
public class ButtonAnimation : MonoBehaviour
{
}

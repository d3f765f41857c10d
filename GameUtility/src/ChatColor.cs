/*
 * Bracketed six-digit hex color tags that mark chat text by sender category.
 */
using UnityEngine;

public class ChatColor
{
    public const string color_sys = "[f35cf7]";
    /// <summary>
    /// Same value as color_white.
    /// </summary>
    public const string color_public = "[FFFFFF]";
    public const string color_public_vip = "[FFD32F]";
    public const string color_my = "[28FFB6]";
    public const string color_white = "[FFFFFF]";
    
	
}

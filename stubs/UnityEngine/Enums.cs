// Stand-in for the Unity engine: its enumerations, with the members that the game uses.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public enum HideFlags
	{
		None,
		DontSave
	}

	public enum Space
	{
		World,
		Self
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2
	}

	public enum DeviceOrientation
	{
		Unknown,
		LandscapeLeft,
		LandscapeRight
	}

	public enum ScreenOrientation
	{
		LandscapeLeft,
		LandscapeRight
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		/// <summary>
		/// O has the value 0 here, while Unity gives it 111.
		/// </summary>
		O
	}

	public enum FilterMode
	{
		Trilinear
	}

	public enum TextureFormat
	{
		RGB24,
		ARGB32
	}

	public enum RenderTextureFormat
	{
		ARGB32,
		Default
	}

	public enum LightmapsMode
	{
		NonDirectional
	}
}

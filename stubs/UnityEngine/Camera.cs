// Stand-in for the Unity engine: a camera that draws nothing but keeps its settings and projects points orthographically.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera mainCamera
		{
			get
			{
				foreach (Camera c in EngineHost.Live<Camera>())
					if (c.on && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get { return EngineHost.Live<Camera>().FindAll(c => c.on).ToArray(); }
		}

		public float aspect { get; set; } = (float)Screen.width / Screen.height;

		public Color backgroundColor { get; set; }

		public float orthographicSize { get; set; } = 1f;

		public RenderTexture targetTexture { get; set; }

		public Rect pixelRect { get; set; } = new Rect(0f, 0f, Screen.width, Screen.height);

		public float pixelWidth
		{
			get { return pixelRect.width; }
		}

		public float pixelHeight
		{
			get { return pixelRect.height; }
		}

		public void Render()
		{
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// Gives an empty ray whatever the point, unlike Unity, which casts one from the camera
			// through that screen point.
			return new Ray();
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float k = pixelRect.height / (2f * orthographicSize);
			return new Vector3(pixelRect.x + pixelRect.width / 2f + p.x * k, pixelRect.y + pixelRect.height / 2f + p.y * k, p.z);
		}
	}
}

// Stand-in for the Unity engine: a download that reads local paths and file:// URLs at once; other URLs fail.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		public WWW(string url)
		{
			if (url.Contains("://") && !url.StartsWith("file://"))
			{
				error = "Cannot connect to " + url;
				return;
			}
			try
			{
				bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public byte[] bytes { get; }

		public string error { get; }

		public bool isDone
		{
			get { return true; }
		}

		public float progress
		{
			get { return 1f; }
		}

		public string text
		{
			get { return bytes is null ? "" : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); }
		}

		public AssetBundle assetBundle
		{
			get { return error is null ? new AssetBundle() : null; }
		}

		public void Dispose()
		{
		}
	}
}

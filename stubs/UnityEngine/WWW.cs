// Stand-in for the Unity engine (UnityEngine): WWW, which downloads an http URL or reads a file
// URL. The download is done when the object is made; on failure bytes is empty.
using System;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		public readonly byte[] bytes;

		public WWW (string url)
		{
			try {
				Uri uri = new Uri (url);
				if (uri.IsFile) {
					bytes = File.ReadAllBytes (uri.LocalPath);
				}
				else {
					using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) }) {
						bytes = client.GetByteArrayAsync (uri).Result;
					}
				}
			}
			catch (Exception e) {
				Debug.Log ("WWW " + url + ": " + e.GetBaseException ().Message);
				bytes = new byte[0];
			}
		}
	}
}

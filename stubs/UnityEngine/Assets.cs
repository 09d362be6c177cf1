// Stand-in for the Unity engine's assets and loading: Resources (from the project's Resources/ folder), Sprite, Font,
// AudioClip, AudioSource (no sound device: it keeps what it plays), Texture2D (SkiaSharp) and WWW (HttpClient).
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SkiaSharp;

namespace UnityEngine
{
	public static class Resources
	{
		// The Resources/ folder nearest above the running program; the host may point it elsewhere.
		public static string root = Root(AppContext.BaseDirectory);

		static string Root(string dir)
		{
			for (; dir != null; dir = Path.GetDirectoryName(dir)) {
				if (Directory.Exists(Path.Combine(dir, "Resources"))) return Path.Combine(dir, "Resources");
			}
			return "Resources";
		}

		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.GetDirectoryName(Path.Combine(root, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : (T)Create(typeof(T), file);
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(root, path);
			if (!Directory.Exists(dir)) return Load<T>(path) is T one ? new T[] { one } : new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f => (T)Create(typeof(T), f)).ToArray();
		}

		static Object Create(Type type, string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (type == typeof(Sprite)) {
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(File.ReadAllBytes(file));
				Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
				sprite.name = name;
				return sprite;
			}
			if (type == typeof(Font)) return new Font { name = name };
			return new AudioClip { name = name };
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = string.Empty };
		}
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		/// <summary>
		/// Length, channels, frequency and stream are ignored and the clip holds no samples, unlike
		/// Unity, which builds a clip of that size.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1;
		public AudioClip clip;
		public AudioClip lastPlayed;
		/// <summary>
		/// Play sets this and only Stop clears it, so it stays true after a clip ends, unlike
		/// Unity.
		/// </summary>
		public bool isPlaying;

		public void Play() { isPlaying = true; lastPlayed = clip; }
		/// <summary>
		/// The delay is ignored and the clip starts at once, unlike Unity, which starts it after
		/// delay seconds.
		/// </summary>
		public void PlayDelayed(float delay) { Play(); }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastPlayed = clip; }
	}

	public enum TextureFormat { ARGB32 }

	public class Texture2D : Object
	{
		SKBitmap bitmap;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }
		/// <summary>
		/// The format and mipChain arguments are ignored here, while Unity uses both.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) { bitmap = new SKBitmap(width, height); }

		public int width { get { return bitmap.Width; } }
		public int height { get { return bitmap.Height; } }

		public bool LoadImage(byte[] data)
		{
			SKBitmap decoded = data.Length == 0 ? null : SKBitmap.Decode(data);
			if (decoded == null) return false;
			bitmap = decoded;
			return true;
		}

		public byte[] EncodeToPNG() { return Encode(SKEncodedImageFormat.Png, 100); }
		public byte[] EncodeToJPG() { return Encode(SKEncodedImageFormat.Jpeg, 75); }

		byte[] Encode(SKEncodedImageFormat format, int quality)
		{
			using (SKImage image = SKImage.FromBitmap(bitmap))
			using (SKData data = image.Encode(format, quality)) {
				return data.ToArray();
			}
		}
	}

	// A real HTTP GET; HttpClient honours the http_proxy setting, and the host or a test may hand it another client.
	public class WWW
	{
		public static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		Task<byte[]> task;
		string failure;

		public WWW(string url) { task = Get(url); }

		async Task<byte[]> Get(string url)
		{
			try {
				using (HttpResponseMessage response = await client.GetAsync(url)) {
					if (response.IsSuccessStatusCode) return await response.Content.ReadAsByteArrayAsync();
					failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is InvalidOperationException) {
				failure = e.Message;
			}
			return new byte[0];
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { task.Wait(); return failure; } }
		public byte[] bytes { get { return task.Result; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture {
			get {
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}

		// The frame that waits on the download holds until it is done, so a run does not depend on the network's speed.
		internal bool Wait()
		{
			task.Wait();
			return true;
		}
	}
}

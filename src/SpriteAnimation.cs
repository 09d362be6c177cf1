/*
 * Plays a sequence of frames on an Image that it adds to its own object. SetSprites loads all
 * sprites under a Resources path and must come before Play, which reads sprites[0]. Update shows
 * frame floor(timer × fps) modulo the sprite count. With loop off, the image is hidden after the
 * given number of rounds: 4 sprites at 8 fps with times 2 stop after 1 second.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour
{
	private Sprite[] sprites = null;
	private float fps = 1.0f;
	private int times = 0;
	private bool loop = false;
	private float timer = 0.0f;
	private bool isPlaying = false;

	public void SetSprites(string path, float fps)
	{
		sprites = Resources.LoadAll<Sprite> (path);
		this.fps = fps;
		Image image = this.gameObject.AddComponent<Image> ();
		image.sprite = sprites [0];
		image.SetNativeSize ();
	}

	public void Play(int times, bool loop)
	{
		this.times = times;
		this.loop = loop;
		timer = 0.0f;
		isPlaying = true;
		GetComponent<Image> ().sprite = sprites [0];
		GetComponent<Image> ().enabled = true;
	}

	public void Stop()
	{
		isPlaying = false;
		GetComponent<Image> ().enabled = false;
	}

	void Update ()
	{
		// Check status
		if (!isPlaying) {
			return;
		}
		timer += Time.deltaTime;
		int frame = (int)(timer * fps);
		// Without loop it stops after times rounds through the frames.
		if (!loop && frame >= times * sprites.Length) {
			Stop ();
			return;
		}
		GetComponent<Image> ().sprite = sprites [frame % sprites.Length];
	}
}

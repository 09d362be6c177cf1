/*
 * Draws a fading highlight over one reel symbol. runEffect creates a child "Cover" image the first
 * time, with the sprite prefix + type + "_on", so SetType must be called before it. Calling it
 * again while a cover exists only resets the timer and the repeat flag and keeps the old sprite.
 * Update then fades the cover once per DURATION and either removes it after one pulse or restarts
 * the timer when repeat is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
	private const float DURATION = 0.5f;

	private int index = 0;
	private int type = 0;
	private GameObject cover = null;
	private bool repeat = false;
	private float timer = 0.0f;

	public void SetIndex(int index)
	{
		this.index = index;
	}

	public int GetIndex()
	{
		return index;
	}

	public void SetType(int type)
	{
		this.type = type;
	}

	public void runEffect(bool repeat, string prefix)
	{
		if (!cover) {
			cover = new GameObject ("Cover");
			cover.AddComponent<Image> ().sprite = Resources.Load<Sprite> (prefix + type + "_on");
			cover.GetComponent<Image> ().SetNativeSize ();
			cover.transform.SetParent (this.transform, false);
		}
		this.repeat = repeat;
		timer = 0.0f;
	}

	public void stopEffect()
	{
		if (cover) {
			Object.DestroyImmediate (cover);
		}
		cover = null;
	}

	void Update ()
	{
		if (!cover) {
			return;
		}
		// The check runs before the time is added, so the last pulse shows one frame past DURATION
		// at the 0.1 floor before the cover is removed.
		if (timer > DURATION) {
			if (!repeat) {
				stopEffect ();
				return;
			}
			timer = 0.0f;
		}
		timer += Time.deltaTime;
		// A triangle ramp peaking at half the duration, floored at 0.1, as Effect pulses.
		float alpha = Mathf.Max (0.1f, Mathf.Min (1.0f, 1.0f - Mathf.Abs (timer - DURATION / 2) * 2 / DURATION));
		cover.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}
}

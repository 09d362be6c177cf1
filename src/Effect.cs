/*
 * Shows a sprite as a child image that fades in and out, then removes it once the timer passes
 * duration*times, via stopEffect.
 */
using UnityEngine;
using UnityEngine.UI;

public class Effect : MonoBehaviour
{
	private GameObject cover = null;
	private float duration = 2.0f;
	private int times = 1;
	private float timer = 0.0f;
	private bool isRunningEffect = false;

	// Use this for initialization
	void Start ()
	{

	}

	public void runEffect(string file)
	{
		cover = new GameObject();
		cover.AddComponent<Image>().sprite = Resources.Load<Sprite>(file);
		cover.GetComponent<Image>().SetNativeSize();
		cover.transform.SetParent(this.transform, false);
		timer = 0.0f;
		isRunningEffect = true;
	}

	public void stopEffect()
	{
		this.transform.SetAsLastSibling ();
		this.transform.DetachChildren();
		if (cover) {
			Object.DestroyImmediate(cover); 
		}
		timer = 0.0f;
		isRunningEffect = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if (!isRunningEffect) {
			return;
		}
			
		if (timer > duration*times) {
			this.stopEffect ();
			return;
		}

		timer += Time.deltaTime;
		// Alpha is a triangle peaking at mid-duration, clamped to [0.1, 1]: with duration 2 it is
		// 0.1 at timer 0, 1 at timer 1 and 0.1 at 2.
		float alpha = Mathf.Max (0.1f, Mathf.Min(1.0f, duration/2.0f - Mathf.Abs(timer-duration/2)));
		cover.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}
}

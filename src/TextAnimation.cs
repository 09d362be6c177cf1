using UnityEngine;
using UnityEngine.UI;

public class TextAnimation : MonoBehaviour
{
	private Text text = null;
	private float speed = 1.0f;
	private int times = 0;
	private float timer = 0.0f;
	private bool isBlinking = false;

	public void StartBlink(Text text, float speed, int times)
	{
		this.text = text;
		this.speed = speed;
		this.times = times;
		timer = 0.0f;
		isBlinking = true;
	}

	public void PauseBlink()
	{
		if (text != null) {
			text.color = new Color (text.color.r, text.color.g, text.color.b, 1.0f);
		}
		isBlinking = false;
	}

	void Update ()
	{
		// Check status
		if (!isBlinking) {
			return;
		}
		timer += Time.deltaTime;
		// times 0 blinks until paused; else it stops after that many fades out and in.
		if (times > 0 && timer * speed >= times) {
			PauseBlink ();
			return;
		}
		// One full fade out and in every 1/speed seconds, as Blink does.
		float alpha = 1.0f - Mathf.PingPong (timer * 2.0f * speed, 1.0f);
		text.color = new Color (text.color.r, text.color.g, text.color.b, alpha);
	}
}

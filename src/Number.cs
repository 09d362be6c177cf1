/*
 * Shows an integer in the Text on its own object with thousands separators, and can count from the
 * current value to a new one. SetNumberWithAnimation picks a rate that closes the gap in about
 * DURATION seconds, at no less than 1 a second. Update moves a float towards the target and shows
 * it truncated. It plays the clip on each change if SetAudio gave a source, and on arrival sends
 * onNumberAnimationEnded to the object named "GameObject".
 */
using UnityEngine;
using UnityEngine.UI;

public class Number : MonoBehaviour
{
	private const float DURATION = 1.0f;

	private int number = 0;
	private int target = 0;
	private float shown = 0.0f;
	private float rate = 0.0f;
	private bool isAnimating = false;

	private AudioSource audioSource;
	private AudioClip audioClip;

	public void SetNumber(int number)
	{
		this.number = number;
		this.target = number;
		this.shown = number;
		show ();
	}

	public void SetAudio(AudioSource audio, AudioClip clip)
	{
		this.audioSource = audio;
		this.audioClip = clip;
	}

	public void SetNumberWithAnimation(int number)
	{
		this.target = number;
		// Counts the whole way within DURATION seconds.
		rate = Mathf.Max (1.0f, Mathf.Abs (target - this.number) / DURATION);
		isAnimating = true;
	}

	void Update ()
	{
		// Check status
		if (!isAnimating) {
			return;
		}
		int last = number;
		shown = Mathf.MoveTowards (shown, target, rate * Time.deltaTime);
		// Counting from 0 to 250 gives a rate of 250. After one 1/60 s frame, shown is 4.17 and 4
		// is displayed.
		number = shown == target ? target : (int)shown;
		if (number != last && audioSource != null) {
			audioSource.PlayOneShot (audioClip);
		}
		show ();
		if (number == target) {
			isAnimating = false;
			GameObject.Find ("GameObject").SendMessage ("onNumberAnimationEnded");
		}
	}

	private void show()
	{
		GetComponent<Text> ().text = string.Format ("{0:#,###0}", number);
	}
}

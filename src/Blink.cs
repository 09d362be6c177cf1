/*
 * Fades a cover image over this object in and out, and pauses the fade while the object is
 * pressed. startBlink builds or reuses the cover and enables blinking. Update then sets its alpha
 * each frame until pauseBlink hides it. Pointer press and release pause and resume it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Blink : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public GameObject cover;

	public bool isBlinking = false;
	public bool isPaused = false;

	private float _speed = 1.0f;
	private bool _isPressed = false;

	void Start ()
	{

	}

	void Update ()
	{
		// Check status
		if (isPaused || !isBlinking) {
			return;
		}

		// PingPong runs alpha from 0 to 1 and back; its argument grows by 2*speed per second, so
		// one full fade in and out takes 1/speed seconds, e.g. half a second at speed 2.
		float alpha = Mathf.PingPong (Time.time * 2.0f * _speed, 1.0f);
		cover.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, alpha);
	}

	public void startBlink(string sprite, float speed = 1.0f)
	{
		// Check status
		if (isBlinking) {
			return;
		}

		_speed = speed;

		if (cover == null) {
			// Create new cover
			cover = new GameObject ("Cover");
			cover.AddComponent<Image> ().sprite = Resources.Load<Sprite> (sprite);
			cover.GetComponent<Image> ().SetNativeSize ();
			cover.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
			cover.transform.SetParent (this.transform, false);
		} else {
			// Use old cover
			cover = this.gameObject.transform.GetChild (0).gameObject;
			cover.GetComponent<Image> ().sprite = Resources.Load<Sprite> (sprite);
		}
		isBlinking = true;
	}

	public void pauseBlink()
	{
		// Check status
		if (isPaused || !isBlinking) {
			return;
		}
		cover.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		isPaused = true;
	}

	public void resumeBlink()
	{
		isPaused = false;
	}

	public void OnPointerDown (PointerEventData data)
	{
		// Only a blink that the press paused resumes on release.
		_isPressed = isBlinking && !isPaused;
		pauseBlink ();
	}

	public void OnPointerUp (PointerEventData data)
	{
		if (_isPressed) {
			_isPressed = false;
			resumeBlink ();
		}
	}
}

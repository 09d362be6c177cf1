/*
 * Runs a slot reel of bonus images that scrolls down, slows and stops on a chosen id. initBonus
 * must run first; spinBonus then waits, kicks the reel and, after the given delay, records the
 * target id. FixedUpdate scrolls and recycles the items, slows near the target, then snaps them
 * and sends onBonusStopped. Effects act on the item in list slot 2, offset by the adjust values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bonus : MonoBehaviour
{
	 
	private const float ITEM_HEIGHT = 150.0f;
	private const float ITEM_TIME = 0.12f;

	private bool isSpinning = false;
	private bool isAdjusting = false;
	private float speed = 0.0f;
	private int _stop = 0;
	private int _adjust = 0;
	public ArrayList items = null;

	private AudioSource audioSource;
	private AudioClip audioClip;

	// Use this for initialization
	void Start ()
	{

	}
	
	public void initBonus(int[] bonus, int shift = 0, AudioSource audio = null, AudioClip clip = null)
	{
		_adjust = 0;
		items = new ArrayList ();
		// Item k of the list gets id (shift-1+k) mod n and y (k-1)*ITEM_HEIGHT; e.g. with 8
		// bonuses and shift 3, ids run 2..7, 0, 1 and id 3 sits at y 0.
		for (int i = shift-1; i < bonus.Length+shift-1; i++) {
			int id = (i+bonus.Length)%bonus.Length;
			GameObject item = new GameObject (this.name + '_' + id);
			item.AddComponent<Item> ().SetIndex(id);
			item.GetComponent<Item> ().SetType(bonus[id]);
			item.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/bonus_" + bonus[id]);
			item.GetComponent<Image> ().SetNativeSize ();
			item.transform.localScale = Vector3.one*0.95f;
			item.transform.SetParent (this.transform, false);
			item.transform.localPosition = new Vector3 (0f, ((i-shift+1+bonus.Length)%bonus.Length-1) * ITEM_HEIGHT, 0f);
			items.Add (item);
		}
		isSpinning = false;
		isAdjusting = false;

		this.audioSource = audio;
		this.audioClip = clip;
	}

	public void spinBonus(float delay, int index)
	{
		this._stop = -1;
		StartCoroutine(startBonus(delay, index));
	}

	public void stopBonus(float delay, int index)
	{
		StartCoroutine (breakBonus (delay, index));
	}

	private IEnumerator startBonus(float delay, int index)
	{
		yield return new WaitForSeconds (0.2f);
		stopEffect ();
		this.isSpinning = true;
		// A negative speed makes MoveTowards push items away from their targets, so the reel first
		// nudges upward before accelerating toward 1250.
		speed = -600f;
		stopBonus (delay, index);
	}

	private IEnumerator breakBonus(float delay, int index)
	{
		yield return new WaitForSeconds (delay);
		this._stop = index;
	}

	public void runEffect(int adjust = 0)
	{
		// Check status
		if (isSpinning || isAdjusting) {
			return;
		}
		((GameObject)items[2-_adjust+adjust]).GetComponent<Item>().runEffect (true, "Images/bonus_");
	}

	public void stopEffect(int adjust = 0)
	{
		((GameObject)items [2-_adjust+adjust]).GetComponent<Item> ().stopEffect ();
	}

	public void startAdjust(int adjust)
	{
		// Check status
		if (isSpinning) {
			return;
		}
		// While isAdjusting is set, runEffect does nothing; only initBonus clears it.
		this._adjust = adjust;
		isAdjusting = true;
	}

	void FixedUpdate ()
	{
		float deltaTime = Time.deltaTime;
		if (isSpinning) {
			// dis counts the slots the target id must still travel to reach list slot 2. With no
			// target it equals items.Count, the fast branch for reels over four items. E.g. 10
			// items, target 7, slot 2 holding id 4 gives dis 3.
			int dis = this._stop < 0 ? items.Count : (_stop - ((GameObject)items [2]).GetComponent<Item> ().GetIndex() + items.Count) % items.Count;
			if (dis == 1 || dis == 2 || dis == 3 || dis == 4) {
				speed = Mathf.MoveTowards (speed, 100f, 1250f * deltaTime);
				for (int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject)items [i];
					Vector3 posBegin = new Vector3 (item.transform.localPosition.x, (i - 3) * ITEM_HEIGHT);
					item.transform.localPosition = Vector3.MoveTowards (item.transform.localPosition, posBegin, deltaTime * speed);
				}
			} else if (dis == 0) {
				// Item i snaps to (i-2)*ITEM_HEIGHT, so the target id rests at y 0.
				for (int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject)items [i];
					item.transform.localPosition = new Vector3 (item.transform.localPosition.x, (i - 2) * ITEM_HEIGHT);
				} 
				this.isSpinning = false; 
				_stop = -1;
				_adjust = 0;
				GameObject.Find ("GameObject").SendMessage ("onBonusStopped");
			} else {
				speed = Mathf.MoveTowards (speed, 1250.0f, 2500.0f * deltaTime);
				for (int i = 0; i < items.Count; i++) {
					GameObject item = (GameObject)items [i];
					Vector3 posBegin = new Vector3 (item.transform.localPosition.x, (i - 3) * ITEM_HEIGHT);
					item.transform.localPosition = Vector3.MoveTowards (item.transform.localPosition, posBegin, deltaTime * speed);
				}
			}

			if (dis == 0) {
				return;
			}

			GameObject bottom = (GameObject)items [0];
			GameObject top = (GameObject)items [items.Count - 1];

			// After the move, each list index again targets one slot below its new rest place, so
			// scrolling continues smoothly.
			if (bottom.transform.localPosition.y <= -3 * ITEM_HEIGHT)
			{
				items.Remove(bottom);
				items.Add(bottom);

				bottom.transform.localPosition = new Vector3(bottom.transform.localPosition.x, top.transform.localPosition.y + ITEM_HEIGHT);

				if (audioSource != null) {
					audioSource.PlayOneShot (audioClip); // Play sound on transformation
				}
			}
		}
	}
}

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Reel : MonoBehaviour
{

	private const float ITEM_HEIGHT = 140.0f;

	private bool isSpinning = false;
	private float speed = 0.0f;
	private int _tag = 0;
	private int _stop = -1;
	public ArrayList items = null;

	public void initReel(int tag, int[] strip, int index)
	{
		_tag = tag;
		items = new ArrayList ();
		// Builds one item per entry, starting two before index and wrapping, so that item 2 (strip[index]) sits at y 0.
		for (int i = 0; i < strip.Length; i++) {
			int id = (index - 2 + i + strip.Length) % strip.Length;
			GameObject item = new GameObject (this.name + '_' + id);
			item.AddComponent<Item> ().SetIndex (id);
			item.GetComponent<Item> ().SetType (strip[id]);
			item.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/item_" + strip[id]);
			item.GetComponent<Image> ().SetNativeSize ();
			item.transform.SetParent (this.transform, false);
			item.transform.localPosition = new Vector3 (0f, (i - 2) * ITEM_HEIGHT, 0f);
			items.Add (item);
		}
		isSpinning = false;
	}

	public void spinReel(float delay)
	{
		// -1 keeps the reel at full speed until breakReel sets the target index.
		this._stop = -1;
		StartCoroutine (startReel (delay));
	}

	public void stopReel(float delay, int index)
	{
		StartCoroutine (breakReel (delay, index));
	}

	private IEnumerator startReel(float delay)
	{
		yield return new WaitForSeconds (delay);
		this.isSpinning = true;
		speed = -600f;
	}

	private IEnumerator breakReel(float delay, int index)
	{
		yield return new WaitForSeconds (delay);
		this._stop = index;
		int steps = (index - ((GameObject)items [2]).GetComponent<Item> ().GetIndex () + items.Count) % items.Count;
		GameObject.Find ("GameObject").SendMessage ("onReelBroke", steps * 10 + _tag);
	}

	public void runEffect(int row)
	{
		((GameObject)items [2 + row]).GetComponent<Item> ().runEffect (false, "Images/item_");
	}

	public void startAdjust(int adjust)
	{
		// Check status
		if (isSpinning) {
			return;
		}
		// A positive adjust brings the earlier entries down to the centre.
		for (int n = 0; n < Mathf.Abs (adjust); n++) {
			int from = adjust > 0 ? items.Count - 1 : 0;
			object item = items [from];
			items.RemoveAt (from);
			items.Insert (adjust > 0 ? 0 : items.Count, item);
		}
		place ();
		GameObject.Find ("GameObject").SendMessage ("onReelAdjusted", _tag);
	}

	private void place()
	{
		for (int i = 0; i < items.Count; i++) {
			GameObject item = (GameObject)items [i];
			item.transform.localPosition = new Vector3 (item.transform.localPosition.x, (i - 2) * ITEM_HEIGHT);
		}
	}

	private void move(float target, float rate)
	{
		speed = Mathf.MoveTowards (speed, target, rate * Time.deltaTime);
		for (int i = 0; i < items.Count; i++) {
			GameObject item = (GameObject)items [i];
			Vector3 posBegin = new Vector3 (item.transform.localPosition.x, (i - 3) * ITEM_HEIGHT);
			item.transform.localPosition = Vector3.MoveTowards (item.transform.localPosition, posBegin, Time.deltaTime * speed);
		}
	}

	void FixedUpdate ()
	{
		if (!isSpinning) {
			return;
		}
		// dis counts steps from the item in slot 2 to the target; with no target it equals Count.
		int dis = this._stop < 0 ? items.Count : (_stop - ((GameObject)items [2]).GetComponent<Item> ().GetIndex () + items.Count) % items.Count;
		if (dis == 0) {
			// Snaps every item to its slot so the target rests exactly at the centre.
			place ();
			this.isSpinning = false;
			_stop = -1;
			GameObject.Find ("GameObject").SendMessage ("onReelStopped", _tag);
			return;
		}
		// Within four steps the reel eases down so it slows before the target reaches the centre.
		if (dis <= 4) {
			move (100f, 1250f);
		} else {
			move (1250.0f, 2500.0f);
		}

		GameObject bottom = (GameObject)items [0];
		GameObject top = (GameObject)items [items.Count - 1];

		// An item past three heights below is moved to the top, keeping the list order equal to the visual order.
		if (bottom.transform.localPosition.y <= -3 * ITEM_HEIGHT) {
			items.Remove (bottom);
			items.Add (bottom);
			bottom.transform.localPosition = new Vector3 (bottom.transform.localPosition.x, top.transform.localPosition.y + ITEM_HEIGHT);
		}
	}
}

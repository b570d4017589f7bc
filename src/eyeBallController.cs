/*
 * While the shared static isdragging flag is set (it is only read here), this object follows the
 * pointer each frame at a reduced scale.
 */
using UnityEngine;

public class eyeBallController : MonoBehaviour {

	public static bool isdragging = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (isdragging) {
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Example: a world point of (3, 6) gives a local position of (0.1, 0.1).
			float nx = (pos.x) / 3 * 0.1f;
			float ny = (pos.y) / 6 * 0.1f;
			transform.localPosition = new Vector2 (nx, ny);
		}
	}
}

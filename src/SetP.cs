/*
 * A component with empty Start and Update hooks; it does nothing.
 */
using UnityEngine;

public class SetP : MonoBehaviour {
	void Start () {
	
	}
	void Update () {
	
	}
}

/*
 * Sets the legacy particle renderer's sorting order to 100 at start, so it draws above sprites
 * with a lower order.
 */
using UnityEngine;

public class StarParticle : MonoBehaviour {


	
	// Use this for initialization
	void Start () {
		GetComponent<ParticleRenderer>().sortingOrder = 100;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;
using System.Collections.Generic;

//creates the ground items at a steady rate, some of them carry an enemy
public class GroundItemCreatingPoint : MonoBehaviour {

	public List<GameObject> items;
	public float time;
	public float repeatRate;

	private bool noEnemyMode = false;

	void Start () {
		// First call after time seconds, then every repeatRate seconds.
		InvokeRepeating ("Create", time, repeatRate);
	}

	void Create () {
		List<GameObject> candidates = new List<GameObject> ();
		foreach (GameObject item in items) {
			if (!noEnemyMode || item.GetComponentInChildren<Tank> () == null) {
				candidates.Add (item);
			}
		}

		// The integer Range excludes its upper bound; with no candidates it gives 0, and the index
		// throws.
		GameObject groundItem = candidates [Random.Range (0, candidates.Count)];
		Instantiate (groundItem, transform.position, groundItem.transform.rotation);
	}

	//from now on only the items without an enemy are created
	public void SwitchToNoEnemyMode () {
		noEnemyMode = true;
	}
}

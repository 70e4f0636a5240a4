using UnityEngine;

//whatever leaves the boundary is destroyed
public class DestroyByBoundary : MonoBehaviour {

	void OnTriggerExit (Collider other) {
		Destroy (other.gameObject);
	}
}

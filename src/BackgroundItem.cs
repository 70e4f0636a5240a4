using UnityEngine;

//an item of the background scrolling to the left: a ground item, the spider web, a city
public class BackgroundItem : MonoBehaviour {

	public float speed;

	void Update () {
		transform.position -= speed * Time.deltaTime * Vector3.right;
	}

	//remove the item with what it carries
	public void Destroy () {
		Destroy (gameObject);
	}
}

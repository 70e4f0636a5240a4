using UnityEngine;
using System.Collections.Generic;

public class MagicItemCreatingPoint : MonoBehaviour {

	public GameObject healthItem;
	public GameObject manaItem;
	public GameObject bulletItem;

	public void Create() {
		GameObject magicItemPrefab = SelectItem();
		
		// The item keeps this point's x and z and gets a random height from -4.5 to 4.5.
		Vector3 position = new Vector3 (transform.position.x, Random.Range (-4.5f, 4.5f), transform.position.z);
		Instantiate (magicItemPrefab, position, magicItemPrefab.transform.rotation);
	}

	//randomly select a magic item
	private GameObject SelectItem() {
		List<GameObject> items = new List<GameObject> ();

		//add the magic items to the list according to the player's state
		//the health item is added twice to make it more likely
		if (GameController.NeedUsingHealthItem ()) {
			items.Add (healthItem);
			items.Add (healthItem);
		}

		if (GameController.NeedUsingManaItem ()) {
			items.Add (manaItem);
		}
		
		items.Add (bulletItem);
		
		//select a random item
		int random = Random.Range (0, items.Count);
		return items [random];
	}
}

/*
 * Sends a bolt left at a constant speed set once at start. On trigger contact it damages and
 * disappears on hitting the player. Player bolts remove it if allowed. Any other object except a
 * boundary or magic item also removes it, unless canGoThroughObject is set.
 */
using UnityEngine;

public class EnemyBolt : MonoBehaviour {
	public float speed;
	public float attack;
	public bool canGoThroughObject;
	public bool beDestroyedByPlayerBolt;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody>().velocity = Vector3.left * speed;
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		// Boundary triggers are ignored entirely.
		if (other.tag != "boundary")
		{
			if(other.tag == "Player")
			{
				other.GetComponent<PlayerHealth>().BeAttacked(attack);
				Destroy(gameObject);
			}
			else if (other.tag == "player_bolt" && beDestroyedByPlayerBolt)
      {
				Destroy(gameObject);
      }
			else if(!canGoThroughObject && other.tag != "magic_item")
			{
				Destroy(gameObject);
			}
		}
	}
}

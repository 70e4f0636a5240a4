/*
 * Moves a projectile to the right at a fixed speed and applies its attack to enemies it touches. A
 * bolt damages a boss only once. It is destroyed on contact unless it can pierce or the object it
 * touched is on the player's side.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bolt : MonoBehaviour
{
    public float speed;
    public float attack;
    public bool canGoThroughObject = false;


    private static List<string> playerItemTags = new List<string> { "magic_item", "player_bolt", "player" };
    private bool throughBoss = false;

    private void Start()
    {
        // Velocity is set once here; nothing in Update changes it afterwards.
        GetComponent<Rigidbody>().velocity = Vector3.right * speed;
    }
    private void Update()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "boundary")
        {
            if (other.tag == "enemy" || other.tag == "mini_boss" || other.tag == "enemy_in_ground")
            {
                other.GetComponent<EnemyHealth>().BeAttacked(attack);
            }
            else if (other.tag == "boss")
            {
                // Keeps a piercing bolt from damaging the same boss again each time it re-enters
                // the boss's trigger.
                if (!throughBoss)
                {
                    other.GetComponent<EnemyHealth>().BeAttacked(attack);
                    throughBoss = true;
                }
            }
            // Objects tagged as player-side never destroy the bolt, so it can pass the player,
            // other bolts and magic items.
            if (!canGoThroughObject && !playerItemTags.Contains(other.tag))
            {
                Destroy(gameObject);
            }
        }
    }
}

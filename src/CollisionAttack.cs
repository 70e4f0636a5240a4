/*
 * Holds a single public attack value, editable in the Inspector, with no behaviour of its own.
 */
using UnityEngine;

public class CollisionAttack : MonoBehaviour
{
  public float attack;
}

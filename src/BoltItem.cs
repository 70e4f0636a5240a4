/*
 * Holds one bolt level's shop price and its bar fill amount, read by BoltBar and SpecialBoltBar.
 */
using UnityEngine;

public class BoltItem : MonoBehaviour
{
    public int price;
    public float barValue;
}

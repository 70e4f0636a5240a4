/*
 * Serializable rectangle of x and y limits that Player clamps its position into.
 */
using System;

[Serializable]
public class Boundary
{
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
}

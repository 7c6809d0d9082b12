/*
 * Holds a car's current speed, top speed and acceleration as editable fields.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
    public float _CurSpeed;
    public float _MaxSpeed=200;
    public float _acceleration=0.5f;

}

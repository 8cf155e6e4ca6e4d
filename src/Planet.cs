/*
 * Spins the planet about z at spinSpeedDeg degrees per second and exposes its current z angle,
 * which walkers use to place targets and to follow the spin.
 */
using UnityEngine;
public class Planet : MonoBehaviour
{
    public float radius;
    public float spinSpeedDeg;

    public float RotationDeg
    {
        get { return transform.rotation.eulerAngles.z; }
        private set { transform.rotation = Quaternion.Euler(0, 0, value); }
    }

    void Update()
    {
        RotationDeg += spinSpeedDeg * Time.deltaTime;

    }
}

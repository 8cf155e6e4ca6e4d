/*
 * Each frame, moves the Rigidbody2D at the fixed (velX, velY) velocity while orbiting the world
 * origin at 20 degrees per second.
 */
using UnityEngine;

public class Bomberboy : MonoBehaviour{
    public float velX;
    public float velY;
    public Rigidbody2D rb;

    void Start(){
        rb = GetComponent<Rigidbody2D>();
    }

    void Update(){
        rb.velocity = new Vector2(velX, velY);
        transform.RotateAround(Vector3.zero, Vector3.forward, 20 * Time.deltaTime);
    }
}

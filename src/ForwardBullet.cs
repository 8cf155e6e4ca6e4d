/*
 * A bullet that flies along its own up axis at speed and removes itself after five seconds; its
 * trigger handler does nothing.
 */
using UnityEngine;

public class ForwardBullet : MonoBehaviour
{
    public float speed;
    float lifetime = 5.0f;

    void Update()
    {
        transform.position += transform.rotation * Vector3.up * speed * Time.deltaTime;

        lifetime -= Time.deltaTime;
        if (lifetime <= 0)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
    }
}

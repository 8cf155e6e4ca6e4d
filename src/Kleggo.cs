using UnityEngine;

/// <summary>
/// Enemy shot that flies down its own axis and deals 10 to a house.
/// </summary>
public class Kleggo : Projec
{
    // Start is called before the first frame update
    void Start()
    {

    }
    public override void HitHouse(Home home)
    {
        Debug.Log("house hit");
        base.HitHouse(home);
        home.takeDamage(10);
        // Destroyed on the first house hit so damage is dealt once.
        Destroy(this.gameObject);
        Debug.Log("aja baja inte förstöra");
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += transform.rotation * Vector3.down * speed * Time.deltaTime;
        Debug.Log("kleggo regerar");
    }
}

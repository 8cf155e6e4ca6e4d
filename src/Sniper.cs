/*
 * A projectile that draws a beam. Each frame it casts a ray along its up axis, moves sniperHit to
 * the hit point and draws a line there, shown only while firing is true.
 */
using UnityEngine;

public class Sniper : Projec
{
    public LineRenderer lRenderer;
    public Transform sniperHit;
    public bool firing;
    /// <summary>
    /// The Hit overrides only pass through to Projec.
    /// </summary>
    public override void HitEnemy(Enemy enemy)
    {
        base.HitEnemy(enemy);
    }

    public override void HitHouse(Home home)
    {
        base.HitHouse(home);
    }
    public override void HitPlayer()
    {
        base.HitPlayer();
    }
    private void Start()
    {
        lRenderer = GetComponent<LineRenderer>();
        lRenderer.enabled = false;
        lRenderer.useWorldSpace = true;



    }

    private void Update()
    {
        // When the ray hits nothing, hit.point is the zero vector, so the marker and the line end
        // go to the world origin.
        RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.up);
        Debug.DrawLine(transform.position, hit.point);

        sniperHit.position = hit.point;
        lRenderer.SetPosition(0, transform.position);
        lRenderer.SetPosition(1, sniperHit.position);
        lRenderer.enabled = firing;
    }
}

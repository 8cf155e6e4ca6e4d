using UnityEngine;

/// <summary>
/// Emitter that draws a line to whatever the ray hits within laserRange, and can optionally orbit
/// the world origin.
/// </summary>
public class Laser : Projec
{
    LineRenderer lRenderer;
    public Transform laserHit;
    public bool orbitPlanet;
 
    public float laserRange = 3f;
    bool laserOn;

    void Start()
    {
        lRenderer = GetComponent<LineRenderer>();
        lRenderer.enabled = false;
        lRenderer.useWorldSpace = true;

    }
 
    void Update()
    {
        //Cast the ray from the emitter along its negative up axis.
        Vector3 rayOrigin = transform.position;
 
        // With no hit, hit.point is zero, so the marker goes to the world origin. The range check
        // below then hides the line unless the emitter is within laserRange of the origin.
        RaycastHit2D hit = Physics2D.Raycast(rayOrigin, -transform.up, laserRange);
        Debug.DrawLine(transform.position, hit.point);
 
        //Move the hit marker to the raycast hit point.
        laserHit.position = hit.point;
 
        //Laser
        lRenderer.SetPosition(0, transform.position);
        // These are world positions because useWorldSpace is set in Start.
        lRenderer.SetPosition(1, laserHit.position);
 
 
        //Show the laser only when the hit point is within range.
        if (Vector2.Distance(lRenderer.transform.position, laserHit.position) < laserRange)
        {
            lRenderer.enabled = true;
        }
        else
        {
            lRenderer.enabled = false;
        }

        if (orbitPlanet)
        {
            // Orbits at 20 degrees per second about the z axis through the world origin.
            lRenderer.transform.RotateAround(Vector3.zero, Vector3.forward, 20f * Time.deltaTime);
        }
    }

    public override void HitPlayer()
    {
        base.HitPlayer();
    }
    public override void HitHouse(Home home)
    {
        base.HitHouse(home);
    }
    public override void HitEnemy(Enemy enemy)
    {
        base.HitEnemy(enemy);
    }
}

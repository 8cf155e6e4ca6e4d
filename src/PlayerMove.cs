/*
 * The player's walker. Horizontal input turns it around the planet at ChassieStats' move speed,
 * and every equipped ability gets Activate each frame. Once the level is done, pressing up while
 * touching a Home loads the garage scene. On Start it registers itself with the persistent
 * ChassieStats so that abilities know their owner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerMove : EntityMove
{
    bool collisionWithHouse;
    [SerializeField]
    protected ChassieStats chassieStats;
    public float shootingAngle;

    private void Start()
    {
        chassieStats = GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();
        Debug.Log(this.chassieStats + " in med detta pls");
        chassieStats.player = this;
        chassieStats.SetOwnerMech(this);


        usesGravity = true;
        

        base.Start();
        
    }

    /// <summary>
    /// Overlap with a Home-tagged collider is tracked as a flag that EnterHouse reads.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "Home")
        {
            collisionWithHouse = true;
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if(coll.tag == "Home")
        {
            collisionWithHouse = false;
        }
    }

    protected void EnterHouse()
    {
        // All three must hold in the same frame: the level is finished, the player is on a house,
        // and up is pressed.
        if(LevelHandler.levelDone() && collisionWithHouse && Input.GetAxisRaw("Vertical") > 0)
        {
            // The next level counts its walkers from zero.
            LevelHandler.resetLevel();
            SceneManager.LoadScene(Constants.garageSceneName);
        }
    }

    /// <summary>
    /// This hides EntityMove.Update; base.Update keeps the walking, gravity and rotation steps.
    /// </summary>
    protected void Update()
    {
        base.Update();
        EnterHouse();
        
    }
    public override void Move()
    {
        // Right input is positive, so it lowers the angle and turns the player clockwise.
        moveRotation += chassieStats.moveSpeed * Time.deltaTime * Input.GetAxisRaw("Horizontal") * -1;

    }

    public override void Act()
    {
        // Each component decides for itself whether to do anything; AbilityGun, for example, fires
        // only while its button is held.
        if (chassieStats.abilityComponents != null)

        {
            for (int i = 0; i < chassieStats.abilityComponents.Length; i++)
            {
                if (chassieStats.abilityComponents[i] != null)
                {
                    chassieStats.abilityComponents[i].Activate();
                }
            }
        }
    }
}

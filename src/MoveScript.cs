using UnityEngine;

public class MoveScript : MonoBehaviour
{
    Vector2 movement;
    //New, public vars for controlling speed and direction.
    public Vector2 speed = new Vector2(10, 10);
    public Vector2 direction = new Vector2(-1, 0);

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Movement
        movement = new Vector2(
                                speed.x * direction.x,
                                speed.y * direction.y);
    }

    /// <summary>
    /// Velocity is set in the physics step, using the movement worked out in Update. The defaults
    /// give (-10, 0), so the object moves left.
    /// </summary>
    void FixedUpdate()
    {
        // Apply movement to the rigidbody
        GetComponent<Rigidbody2D>().velocity = movement;
    }
} 

using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float speed;
    private Rigidbody2D myRigidBody;
    private Vector3 change;

    //Add reference to Player Health Script
    public PlayerHealth playerHealth;
    // Start is called before the first frame update
    void Start()
    {
        myRigidBody = GetComponent<Rigidbody2D>();
    }

    // FixedUpdate is called once per physics step, which applies the MovePosition
    void FixedUpdate()
    {
        // Reset every step so releasing the keys stops movement instead of reusing the last
        // input.
        change = Vector2.zero; //change is re initialized from a vector 2
        //update the change var with new positions
        change.x = Input.GetAxisRaw("Horizontal");
        change.y = Input.GetAxisRaw("Vertical");
        if(change != Vector3.zero)
        {
            MoveCharacter();

        }


        
    }
    void MoveCharacter()
    {
        // Raw axes give diagonals a length of about 1.41, so diagonal movement is faster than
        // straight movement.
        myRigidBody.MovePosition(transform.position + change * speed * Time.deltaTime); //fps independant
    }

    //Check for collison w 'Enemy'
    void OnTriggerEnter2D(Collider2D other)
    {
        //Check if the game object you're colliding with is on enemy tag
        if (other.CompareTag("Enemy"))
        {
            Debug.Log("Hello");
            // With no PlayerHealth assigned, contact is logged but deals no damage.
            if(playerHealth != null)
            {
                //Deal 1 damage to Player
                playerHealth.UpdateHealth(1);
            }
        }

    }
}

using UnityEngine;

public class EnemyFollow : MonoBehaviour
{
    public float moveSpeed;
    private Transform target;
    [SerializeField] private float followDistance;
    private bool follow;
    // Start is called before the first frame update
    void Start()
    {
        //Grabs the player 
        target = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        //Calls Follow function
        Follow();
    }
    bool IsWithinRange(Transform target)
    {
        // Distance uses only x and y, so a depth difference between enemy and player never affects
        // range checks.
        float distance = Vector2.Distance(target.position, transform.position);
            // Strictly less than: an enemy exactly at followDistance counts as out of range.
            if (distance < followDistance)
            {
                return true;
            }

            return false;
    }
    bool IsWithinAttackRange(Transform target)
    {
            float distance = Vector2.Distance(target.position, transform.position);
            // Attack reach is fixed at one world unit, independent of followDistance.
            if (distance < 1f)
            {
                return true;
            }

            return false;

    }
    /// <summary>
    /// Moves every frame with no range check, so the enemy chases the player from any distance and
    /// never overshoots the target position.
    /// </summary>
    void Follow()
    {
        //Moves toward player and calculates speed
        transform.position = Vector2.MoveTowards(transform.position, target.position, moveSpeed * Time.deltaTime);
    }
    void Attack(Transform target)
    {
        Debug.Log(string.Format("I'm attacking {0}", target));
    }
}

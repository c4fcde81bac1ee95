using UnityEngine;

public class ProjectileController : MonoBehaviour
{
    private Rigidbody2D myRigidbody;
    public float speed;
    [SerializeField]
    private AudioSource poof;
    [SerializeField]
    private AudioClip poofpoof;
    public GameObject soundToPlayPrefab;

    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        poof = GetComponent<AudioSource>();
        // Lifetime is one second regardless of speed.
        Destroy(gameObject, 1);
    }

    // Update is called once per frame
    void Update()
    {
        Move();
    }

    void Move()
    {
        //Force mode 2d - feedback 
        // An impulse every frame keeps accelerating the projectile, with total force tied to frame
        // time.
        myRigidbody.AddForce(transform.up * speed * Time.deltaTime, ForceMode2D.Impulse);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Enemy"))
        {
            //we are setting up a damage factor for ennemies
            EnemyHealth enemyHealth = other.GetComponent<EnemyHealth>();
            if (enemyHealth != null)
            {
                //this value determines how much we are taking away from enemy health score - how long it takes to kill them
                enemyHealth.TakeDamage(1);
                // Only destroyed when the enemy has an EnemyHealth; otherwise it passes through.
                Destroy(gameObject);
            }
        }
    }
    private void OnDestroy()
    {
        // Runs on every destruction, including the one-second timeout, so the sound prefab spawns;
        // not while the scene unloads, where it would be left behind.
        if (!gameObject.scene.isLoaded) return;
        Instantiate(soundToPlayPrefab, transform.position, transform.rotation);
    }


}

using UnityEngine;

public class WeaponFire : MonoBehaviour
{
    public float fireRate;
    public GameObject projectilePrefab;
    //Spawn point as a child object of Bowser (empty game object basically)
    public Transform spawnPoint;
    private float nextFire;

    [SerializeField]
    private AudioSource pew;
    [SerializeField]
    private AudioClip pewpew;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Strictly greater, so with fireRate 0.5 a shot at t=2.0 allows the next only after t=2.5.
        if (Input.GetButtonDown("Fire1") && Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            //Instantiate spawns a clone of the prefab at certain positions
            Instantiate(projectilePrefab, spawnPoint.position, spawnPoint.rotation);
            //Play meow sound
            pew.PlayOneShot(pewpew);

        }
    }
}

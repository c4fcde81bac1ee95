using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
    public float destroyTime;
    [SerializeField]
    private AudioSource poof;
    [SerializeField]
    private AudioClip poofpoof;
    // Start is called before the first frame update
    [SerializeField]
    void Start()
    {
        // A destroyTime of zero removes the object at the end of the current frame.
        Destroy(gameObject, destroyTime);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Plays on any trigger contact, not only enemies.
        poof.PlayOneShot(poofpoof);
        if(other.gameObject.CompareTag("Enemy"))
        {
                Destroy(gameObject);
        }
    }
}

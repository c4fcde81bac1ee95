/*
 * Counts and destroys each sheep-tagged object entering this trigger; SheepCollector banks that
 * count and resets it to zero.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    public int sheepCount;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Sheep"))
        {
            Debug.Log("Sheep was hit");
            sheepCount++;
            Destroy(other.gameObject);
        }
    }

}

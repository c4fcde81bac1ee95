/*
 * Tracks a hit-point count for this object, flashes its sprite on every hit, and loads the scene
 * named by levelToLoad once the count drops to zero or below. Start must run before TakeDamage so
 * that Flash has the cached SpriteRenderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boss : MonoBehaviour
{
    public int health = 3; 
    public string levelToLoad;
    private SpriteRenderer spriteRenderer;


    // Start is called before the first frame update


    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {



    }


    public void TakeDamage(int damageToTake)
    {
        // Example: with health 3, a hit of 2 leaves 1, and a later hit of 1 or more brings it to 0
        // or below and loads the level.
        health -= damageToTake;

        StartCoroutine(Flash());

        if (health <= 0)
        {
            SceneManager.LoadScene(levelToLoad);
        }

    }

    private IEnumerator Flash()
    {
        bool isFlashing = false;
        if (!isFlashing)
        {
            isFlashing = true;

            // Alternates a zero-alpha colour with red every 0.1 seconds over four steps, then
            // restores white about 0.4 seconds after the hit.
            spriteRenderer.color = new Color(255, 1, 1, 0);

            yield return new WaitForSeconds(.1f);

            spriteRenderer.color = Color.red;


            yield return new WaitForSeconds(.1f);

            spriteRenderer.color = new Color(255, 1, 1, 0);

            yield return new WaitForSeconds(.1f);

            spriteRenderer.color = Color.red;


            yield return new WaitForSeconds(.1f);

            spriteRenderer.color = Color.white;

            isFlashing = false;
        }
    }
}

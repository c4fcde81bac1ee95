/*
 * Tracks a hit-point count, flashes the sprite on each hit, and destroys the object when the count
 * reaches zero or below. An object named exactly "Boss(Clone)", the name Unity gives an
 * instantiated copy of a prefab called Boss, also loads levelToLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyHealth : MonoBehaviour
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
        health -= damageToTake;

        StartCoroutine(Flash());

        if (health <= 0)
        {
            // The plain LoadScene call takes effect only after the current frame, so the Destroy
            // below still runs for the boss.
            if (transform.name == "Boss(Clone)")
            {

            SceneManager.LoadScene(levelToLoad);
            }
            // Destroying the object also stops the Flash coroutine just started, because it runs
            // on this component.
            Destroy(gameObject);
        }
        
    }

    private IEnumerator Flash()
    {
        bool isFlashing = false;
        if (!isFlashing)
        {
            isFlashing = true;

            // Flickers between zero-alpha and red at 0.1-second steps, then ends on white.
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

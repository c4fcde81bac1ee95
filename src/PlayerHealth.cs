using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; //This is added when working with Image placeholders - this will let us easily update the UI when the player is attacked
using UnityEngine.SceneManagement;

/// <summary>
/// Health is tracked in numOfZ; health is only ever clamped down to it and never drives the icons.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    //These int variables will allow us to update the Z images
    public Image[] healthImages;
    public int health;
    public int numOfZ;
    //Load the images into one sprite file
    public Sprite fullZ;
    public Sprite emptyZ;

    SpriteRenderer spriteRenderer; // for flashing
    BoxCollider2D boxCollider;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        boxCollider = gameObject.GetComponent<BoxCollider2D>();
        // Zero damage just syncs the icons with the starting numOfZ and does not flash.
        UpdateHealth(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateHealth(int damage = 0) //when the player takes damage, update the health int & the UI
    {
        // Negative damage heals, and nothing caps numOfZ above the number of icons.
        numOfZ -= damage;
        //player cannot have more Z's than they are supposed to have: 
        //this makes sure that the Z count doesn't exceed the number 
        if (health > numOfZ)
        {
            health = numOfZ;
        }

        //this will update the UI, the player will bw able to see how many Zs they have lost
        for (int i = 0; i < healthImages.Length; i++)
        {
            // Icon i stays visible while i is below the remaining count, e.g. numOfZ 2 with 3
            // icons shows icons 0 and 1.
            if (i < numOfZ) //HEART
            {
                healthImages[i].enabled = true;
            }
            else //NO MORE HEART
            {
                healthImages[i].enabled = false;
            }
        }
        //if the player doesn't have any Zs, the game is over          
        if (numOfZ <= 0)
        {
            // Clamped so later hits cannot drive the count negative before the scene changes.
            numOfZ = 0;
            GameOver();
        }
        else if (damage >= 1)
        {
            // Only positive damage that leaves the player alive triggers the flash.
            StartCoroutine(Flash());
        }
    }

    void GameOver()
    {
        Debug.Log("You lost the game");
        // The scene name must match an entry in the build settings exactly, including the space.
        SceneManager.LoadScene("game over");
        //end with the game over scene
    }
    IEnumerator Flash()
    { 
            // A fresh local each call, so overlapping hits each start their own flash.
            bool isFlashing = false;
            if (!isFlashing)
            {
                isFlashing = true;

                // The collider stays off for about 0.7 seconds in total, so enemy triggers cannot
                // deal damage during that window.
                boxCollider.enabled = false;
                spriteRenderer.color = new Color(1, 1, 1, 0f);
                yield return new WaitForSeconds(0.1f);
                spriteRenderer.color = Color.white;
                yield return new WaitForSeconds(0.1f);
                spriteRenderer.color = new Color(1, 1, 1, 0f);
                yield return new WaitForSeconds(0.1f);
                spriteRenderer.color = Color.white;
                yield return new WaitForSeconds(0.1f);
                spriteRenderer.color = Color.white;
                isFlashing = false;

                yield return new WaitForSeconds(0.3f);
                boxCollider.enabled = true;
            }
        }
}

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SheepCollector : MonoBehaviour
{
    public int currentSheep; //this score has to be visible to the player
    public int sheepNeeded;
    public Text scoreText; //add reference to UI for updating the click count
    public WaveSpawner waveSpawner;

    // Start is called before the first frame update

    void Start()
    {
        UpdateScore();

    }
    void Update()
    {
        UpdateScore();
    }
    void UpdateSheepCount(int sheepToAdd)
    {
        // add sheepToAdd to the variable currentSheep
        currentSheep += sheepToAdd;
        Debug.Log("Sheep count increased by " + sheepToAdd);
        // Verify if enough sheeps are gathered
        if(currentSheep >= sheepNeeded)
        {
            //Once the objective is complete, it's number goes up so the player has to continue hunting
            sheepNeeded += 2;
            Debug.Log("Enough sheep have been collected!");
            //if a new wave is supposed to spawn
            currentSheep = 0;
            // Indexes 0 to 3 give four waves; the fourth completion spawns the boss.
            if (waveSpawner.sheepIndex < 3)
            {
                //start the next sheep wave by increasing each sheep as the player hits the max number amt
                waveSpawner.sheepIndex++;
                // Started from this object, so the wave stops if this collector is disabled or
                // destroyed.
                StartCoroutine(waveSpawner.SpawnWave());
            }
            else if (waveSpawner.sheepIndex == 3 && !waveSpawner.bossHasSpawned)
            {
                Debug.Log("The boss is here and he's hungry");
                scoreText.text = "Defeat the Boss!";
                // Only once: further completions after index 3 spawn no other boss.
                waveSpawner.SpawnBoss();
            }
        }
    }
    void UpdateScore()
    {
        //once the boss has spawned, the ui displays a new message
        if (waveSpawner.bossHasSpawned == false)
        {
            // Rebuilt every frame, which overrides any text set elsewhere until the boss flag is
            // set.
            scoreText.text = "Sheep: " + currentSheep + "/" + sheepNeeded;
            Debug.Log(waveSpawner.sheepIndex + "has been updated");
        }
        else
        {
            scoreText.text = "Defeat the Boss!";
        }
       
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // is there a collectable component? (FindComponent)(
        if (other.CompareTag("Player"))
        {
            Collectable collectable = other.GetComponent<Collectable>();
            // A destroyed or missing component converts to false, so it is treated as absent.
            if(collectable)
            {
                // Zeroed after adding, so the same sheep are never counted twice.
                UpdateSheepCount(collectable.sheepCount);
                // reset sheep count to zero
                collectable.sheepCount = 0;
            }
        }
        
    }
}

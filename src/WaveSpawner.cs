using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaveSpawner : MonoBehaviour
{
    public float timeBetweenWaves;
    public Transform enemyPrefab;
    public Transform bossPrefab;
    public int waveIndex = 1;
    public Transform[] spawners;
    public Transform bossSpawn;
    private float countDown;
    public GameObject[] sheepsToSpawn;
    public int sheepIndex;
    public Text currentWaveText;
    public bool bossHasSpawned;
    // Start is called before the first frame update

    void Start()
    {

        //This is to select each sheep until the correct on is spawned
        foreach (GameObject sheep in sheepsToSpawn)
        {
            sheep.SetActive(false);
        }
        // sheepIndex must be within the array bounds, or Start throws.
        sheepsToSpawn[sheepIndex].SetActive(true);
        StartCoroutine(SpawnWave());
        StartCoroutine(WaitToShowText());
        // Set after the coroutines start; SpawnWave only reads it indirectly, so the order is
        // harmless.
        bossHasSpawned = false;
        
    }
    // Update is called once per frame
    //the wave goes until the number of sheep has been gathered, the wave number goes up!
    void Update()
    {
        currentWaveText.text = "Wave " + ((sheepIndex + 1).ToString());

    }
    public IEnumerator SpawnWave()
    {
        //int that states what sheep to sheep index is in arrat
        int enemiesToSpawn = (sheepIndex + 3) * 2;
        StartCoroutine(ShowWaveText());
        Debug.Log(sheepIndex + " is the sheep index");
        Debug.Log("Spawning " + enemiesToSpawn + " enemies");
        //check if we still have the same amount of sheep / enemies to spawn per level (sheep index)
        sheepsToSpawn[sheepIndex].SetActive(true);
        for (int i = 0; i < enemiesToSpawn; i++)
        {
            SpawnEnemy(GetRandomSpawner());
            float timeTowait = 2.5f;
            // Spawns continue on this timer even after the next wave starts, so waves can overlap.
            yield return new WaitForSeconds(timeTowait);
        }

    }
    void SpawnEnemy(int spawnerIndex)
    {
        //x2 of enemies per sheep waves
        Debug.Log(spawnerIndex);
        Instantiate(enemyPrefab, spawners[spawnerIndex].position, spawners[spawnerIndex].rotation);
    }
    //spawn one boss after all sheep are gathered, boss doesn't move but has higher push back / stronger meow 
    public void SpawnBoss()
    {
        Debug.Log("The boss has spawned!");
        bossHasSpawned = true;
        Instantiate(bossPrefab, bossSpawn.position, bossSpawn.rotation);
    }
    int GetRandomSpawner()
    {
        // The integer overload excludes the max, so only spawners 0 and 1 are ever used.
        return Random.Range(0, 2);
    }

    //show which wave is taking place
    IEnumerator ShowWaveText()
    {
        //Sets the wave text on to have it happen, waitforseconds randomly, then shuts off
        currentWaveText.enabled = true;
        yield return new WaitForSeconds(3f);
        currentWaveText.enabled = false;
        
    }
    IEnumerator WaitToShowText()
    {
        //waits until wave is started and then starts it 
        currentWaveText.enabled = false;
        yield return new WaitForSeconds(3f);
        // Delays the first wave banner by three seconds, although SpawnWave already shows it
        // immediately.
        StartCoroutine(ShowWaveText());
    }



}

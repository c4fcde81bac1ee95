using UnityEngine;
using UnityEngine.UI;

public class SheepCounter : MonoBehaviour
{
    public Text sheeps;

    public int sheepNum;
    // Start is called before the first frame update
    void Start()
    {
        sheepNum = 0;
        // The label format here has a space before the colon, unlike the sheep collector's label.
        sheeps.text = "Sheep : " + sheepNum;
    }

    // Update is called once per frame
    void Update()
    {
        // The same key also hides a health icon in the health script.
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            //for testing purposes this will hopefully add 10 to the score
            AddScore(10);
        }
    }

    public void AddScore(int newScoreValue)
    {
        sheepNum += newScoreValue;
        UpdateScore();
    }
    public void UpdateScore()
    {
        sheeps.text = "Sheep : " + sheepNum;
    }

}

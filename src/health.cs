using UnityEngine;
using UnityEngine.UI;

public class health : MonoBehaviour
{
    public Image[] healthZ; 
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //this is just to test, up arrow key will take away a Z life
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            // Always hides the first icon only; pressing again changes nothing.
            healthZ[0].enabled = false;
        }
    }
}

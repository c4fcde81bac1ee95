using UnityEngine;

public class FollowMouse : MonoBehaviour
{
    public float rotateSpeed;

    // Update is called once per frame
    void Update()
    {
        FaceMouse();
    }
    void FaceMouse()
    {
        //The direction of the object, requires a Vector 3
        Vector3 MousePos = Input.mousePosition;

        //Converted Mouse position to World cordinates
        MousePos = Camera.main.ScreenToWorldPoint(MousePos);

        //to get the direction that we want to look towards x and y for mouse postion - x and y for our position
        Vector2 Direction = new Vector2(MousePos.x - transform.position.x, MousePos.y - transform.position.y);

        // Scaling by deltaTime and speed does not change the resulting direction, only the
        // vector's length before it is normalised.
        transform.up = Direction * Time.deltaTime * rotateSpeed;
    }
}

using UnityEngine;

public class CursorChange : MonoBehaviour
{
    public Texture2D reticleCursor;
    // Start is called before the first frame update
    void Start()
    {
        // The hotspot is the texture's top-left corner, so clicks register there rather than at
        // the reticle centre.
        Cursor.SetCursor(reticleCursor,Vector2.zero,CursorMode.Auto);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

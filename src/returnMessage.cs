using UnityEngine;

/// <summary>
/// Empty behaviour with no state; attaching it changes nothing at runtime.
/// </summary>
public class returnMessage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

/// <summary>
/// Logs once when the object starts and does nothing else.
/// </summary>
public class BrixGridPos : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("start");
    }
}

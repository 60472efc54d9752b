using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Empty component. It holds no state and does nothing each frame.
/// </summary>
public class FirePlayer2 : MonoBehaviour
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

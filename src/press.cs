using UnityEngine;
using UnityEngine.SceneManagement;

public class press : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Only writes a log line when this collider is clicked or tapped.
    /// </summary>
    void OnMouseDown()
    {
        Debug.Log("REQ");
    }
}

using UnityEngine;

/// <summary>
/// An empty component; Unity still calls its Start and Update.
/// </summary>
public class ItemController : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}

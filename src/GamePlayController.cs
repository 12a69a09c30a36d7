/*
 * Scrolls the background texture upward over time, at speedMap texture units per second.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour
{

    public float speedMap=0.1f; 
    
	void Start ()
	{
       
	}
	
	
	void Update ()
    {
        // At 5 s with speedMap 0.1 the vertical offset is 0.5.
        Vector2 offset = new Vector2(0, Time.time * speedMap);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
}

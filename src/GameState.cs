using UnityEngine;

public class GameState : MonoBehaviour
{

    public static GameState instance;

    public State gameState;

    // Use this for initialization
    void Start()
    {
        // Set in Start, so scripts cannot use instance from their own Awake.
        instance = this;
    }

}

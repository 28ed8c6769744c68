using UnityEngine;

public class Soldier6Moves : MonoBehaviour {
    // On soldier 5: set when the player's shot destroys it, for Soldier6Movement.
    public static bool soldierDead5 = false;

    void Start()
    {
        soldierDead5 = false;
    }

    void OnDestroy()
    {
        soldierDead5 = true;
    }
}

using UnityEngine;

public class Soldier2Moves : MonoBehaviour {
    // On soldier 1: set when the player's shot destroys it, for Soldier2Movement.
    public static bool soldierDead1 = false;

    void Start()
    {
        soldierDead1 = false;
    }

    void OnDestroy()
    {
        soldierDead1 = true;
    }
}

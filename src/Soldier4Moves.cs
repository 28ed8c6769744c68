using UnityEngine;

public class Soldier4Moves : MonoBehaviour {
    // On soldier 3: set when the player's shot destroys it, for Soldier4Movement.
    public static bool soldierDead3 = false;

    void Start()
    {
        soldierDead3 = false;
    }

    void OnDestroy()
    {
        soldierDead3 = true;
    }
}

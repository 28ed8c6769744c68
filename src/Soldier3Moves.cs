using UnityEngine;

public class Soldier3Moves : MonoBehaviour {
    // On soldier 2: set when the player's shot destroys it, for Soldier3Movement.
    public static bool soldierDead2 = false;

    void Start()
    {
        soldierDead2 = false;
    }

    void OnDestroy()
    {
        soldierDead2 = true;
    }
}

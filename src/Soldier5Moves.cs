using UnityEngine;

public class Soldier5Moves : MonoBehaviour {
    // On soldier 4: set when the player's shot destroys it, for Soldier5Movement.
    public static bool soldierDead4 = false;

    void Start()
    {
        soldierDead4 = false;
    }

    void OnDestroy()
    {
        soldierDead4 = true;
    }
}

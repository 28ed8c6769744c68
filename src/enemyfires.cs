using UnityEngine;

public class enemyfires : MonoBehaviour {

    // Disabled in the scene until a *Movement script enables it; then the soldier fires at the player,
    // playing its gunshot again whenever it is not playing.
    void Update()
    {
        AudioSource gunshot = GetComponent<AudioSource>();
        if (!gunshot.isPlaying)
        {
            gunshot.Play();
        }
    }
}

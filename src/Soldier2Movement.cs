/*
 * Waits until the static flag Soldier2Moves.soldierDead1 is set. From then on, each frame it turns
 * this soldier toward the Player-tagged object, enables its enemyfires component and plays the
 * firing animation.
 */
using UnityEngine;

public class Soldier2Movement : MonoBehaviour {
    NavMeshAgent agent;
    public Transform sold2Origin;
    private Vector3 direct;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Soldier2Moves.soldierDead1)
        {
            LookAtPlayer();

            gameObject.GetComponent<enemyfires>().enabled = true;
            GetComponent<Animation>().Play("StandingFire");

        }
    }
    void LookAtPlayer()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        direct = player.transform.position - transform.position;
        // Zeroing y keeps the rotation horizontal, so the soldier turns without tilting.
        direct.y = 0;
        // The turn limit is half of Time.time. For example, it allows 5 degrees per frame at 10
        // seconds of play and 30 degrees at 60 seconds.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direct), Time.time * 0.5f);
    }
}

/*
 * Once the static flag Soldier4Moves.soldierDead3 is set, each frame turns this soldier toward the
 * Player-tagged object, enables its enemyfires component and keeps the firing animation playing.
 */
using UnityEngine;

public class Soldier4Movement : MonoBehaviour {
    NavMeshAgent agent;
    public Transform sold4Origin;
    private Vector3 direct;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Soldier4Moves.soldierDead3)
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
        // Dropping the height difference keeps LookRotation level.
        direct.y = 0;
        // The per-frame turn limit is Time.time times 0.5. At 20 seconds of play, the soldier can
        // turn up to 10 degrees in one frame.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direct), Time.time * 0.5f);
    }
}

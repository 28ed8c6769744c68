/*
 * When the static flag Soldier6Moves.soldierDead5 is set, sends this soldier to sold6Origin with a
 * crouch-run animation. Once it is within 1 unit of that point, the soldier turns toward the
 * Player-tagged object, enables enemyfires and fires.
 */
using UnityEngine;

public class Soldier6Movement : MonoBehaviour {
    NavMeshAgent agent;
    public Transform sold6Origin;
    private Vector3 direct;


    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Soldier6Moves.soldierDead5)
        {

            // The destination and CrouchRun are set again on every frame while the flag stays
            // true.
            agent.destination = sold6Origin.transform.position;
            GetComponent<Animation>().Play("CrouchRun");
        }

        // This check does not depend on the flag. A soldier that is already within 1 unit of
        // sold6Origin starts firing without waiting.
        if (Vector3.Distance(agent.transform.position, sold6Origin.position) <= 1f)
        {
            LookAtPlayer();
            gameObject.GetComponent<enemyfires>().enabled = true;
            // When both branches run in the same frame, this Play call comes last, so StandingFire
            // replaces CrouchRun.
            GetComponent<Animation>().Play("StandingFire");
        }
    }
    void LookAtPlayer()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        direct = player.transform.position - transform.position;
        direct.y = 0;
        // The turn limit is Time.time times 0.5. For example, at 8 seconds the soldier may turn up
        // to 4 degrees in that frame.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direct), Time.time * 0.5f);
    }
}

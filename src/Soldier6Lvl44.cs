/*
 * Moves a soldier to SoldiersDest when Soldier5Lvl44.reached5 (20 seconds) or this script's own
 * reached6 flag (24 seconds) is set.
 */
using UnityEngine;

public class Soldier6Lvl44 : MonoBehaviour {
    NavMeshAgent agent;
    public Transform SoldiersDest;
    public static float timing = 0;
    public static bool reached6 = false;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        timing = 0;
        // Both statics are reset on Start so that a reloaded level starts its countdown from zero.
        reached6 = false;

    }

    // Update is called once per frame
    void Update()
    {
        timing += Time.deltaTime;
        if (timing >= 24)
        {
            reached6 = true;
        }
        // Each timer counts from its own script's Start, so either flag can release this soldier
        // first.
        if (Soldier5Lvl44.reached5 ||reached6)
        {
            agent.SetDestination(SoldiersDest.transform.position);
        }
        if (Vector3.Distance(agent.transform.position, SoldiersDest.position) <= 1f)
        {

            GetComponent<Animation>().Play("StandingFire");
        }
    }
}

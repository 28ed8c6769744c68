/*
 * Moves a soldier to SoldiersDest once Soldier4Lvl4.reached4 is set. Its own 20-second timer sets
 * reached5, which only Soldier6Lvl44 reads.
 */
using UnityEngine;

public class Soldier5Lvl44 : MonoBehaviour {
    NavMeshAgent agent;
    public Transform SoldiersDest;
    public static float timing = 0;
    public static bool reached5 = false;
    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        timing = 0;
        // Reset because statics keep their values after the scene is reloaded.
        reached5 = false;

    }

    // Update is called once per frame
    void Update()
    {
        timing += Time.deltaTime;
        if (timing >= 20)
        {
            reached5  = true ;
        }
        // Only reached4 releases this soldier. reached5, set above, does not affect its own
        // movement.
        if (Soldier4Lvl4.reached4)
        {
           agent.SetDestination(SoldiersDest.transform.position);
        }
        if (Vector3.Distance(agent.transform.position, SoldiersDest.position) <= 1f)
        {

            GetComponent<Animation>().Play("StandingFire");
        }
    }
}

/*
 * Moves a soldier to SoldiersDest as soon as Soldier2Lvl4 sets reached2. Its own 12-second timer
 * separately sets reached3, which Soldier4Lvl4 reads.
 */
using UnityEngine;

public class Soldier3Lvl4 : MonoBehaviour {
    NavMeshAgent agent;
    public Transform SoldiersDest;
    public static float timing = 0;
    public static bool reached3 = false;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        // Reset here because static values persist between scene loads.
        timing = 0;
        reached3 = false;

    }

    // Update is called once per frame
    void Update()
    {
        timing += Time.deltaTime;
        if (timing >= 12)
        {
            reached3 = true ;
        }
        // Movement is tied to reached2, not reached3, so this soldier leaves when Soldier2Lvl4's
        // 8-second timer fires.
        if (Soldier2Lvl4.reached2)
        {
           agent.SetDestination(SoldiersDest.transform.position);
           
        }
        if (Vector3.Distance(agent.transform.position, SoldiersDest.position) <= 1f)
        {

            GetComponent<Animation>().Play("StandingFire");
            // Near the destination, the timer advances twice per frame, so reached3 can be set
            // before 12 real seconds have passed.
            timing += Time.deltaTime;

        }
    }
}

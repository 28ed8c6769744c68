/*
 * Moves a soldier to SoldiersDest when either Soldier3Lvl4.reached3 or this script's own 16-second
 * flag reached4 is set. reached4 in turn releases Soldier5Lvl44.
 */
using UnityEngine;

public class Soldier4Lvl4 : MonoBehaviour {
    NavMeshAgent agent;
    public Transform SoldiersDest;
    public static float timing = 0;
    public static bool reached4 = false;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        timing = 0;
        reached4 = false;

    }

    // Update is called once per frame
    void Update()
    {
        timing += Time.deltaTime;
        if (timing >= 16)
        {
            // Once set, the flag stays true until the next Start.
            reached4  = true ;
        }
        // reached3 is set at or before 12 seconds on its own timer, so this condition is usually
        // met before reached4.
        if (Soldier3Lvl4.reached3 ||reached4)
        {
            agent.SetDestination(SoldiersDest.transform.position);
        }
        if (Vector3.Distance(agent.transform.position, SoldiersDest.position) <= 1f)
        {

            GetComponent<Animation>().Play("StandingFire");
        }
    }
}

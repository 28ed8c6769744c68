/*
 * Starts a soldier toward SoldiersDest once 8 seconds have passed since Start. It publishes that
 * moment through the static reached2 flag, which Soldier3Lvl4 reads to release its own soldier.
 */
using UnityEngine;

public class Soldier2Lvl4 : MonoBehaviour {
    NavMeshAgent agent;
    public Transform SoldiersDest;
    public static float timing = 0;
    public static bool reached2 = false;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        // Statics keep their values across scene reloads, so both are reset here. Without this, a
        // replayed level would begin with the timer already past 8 seconds.
        timing = 0;
        reached2 = false;

    }

    // Update is called once per frame
    void Update()
    {
        timing += Time.deltaTime;
        if (timing >= 8)
        {
            reached2 = true ;
        }
        if (reached2)
        {
            agent.SetDestination(SoldiersDest.transform.position);
            agent.destination = SoldiersDest.transform.position;
        }
        // Within 1 unit of the destination, the firing animation is played again every frame.
        if (Vector3.Distance(agent.transform.position, SoldiersDest.position) <= 1f)
        {

            GetComponent<Animation>().Play("StandingFire");
        }
    }
}

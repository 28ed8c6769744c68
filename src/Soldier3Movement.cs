/*
 * Once the static flag Soldier3Moves.soldierDead2 is set, each frame turns this soldier
 * horizontally toward the Player-tagged object, enables its enemyfires component and plays the
 * firing animation.
 */
using UnityEngine;

public class Soldier3Movement : MonoBehaviour {
    NavMeshAgent agent;
    public Transform sold3Origin;
    private Vector3 direct;


    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Soldier3Moves.soldierDead2 && gameObject != null)
        {
            LookAtPlayer();
           gameObject.GetComponent<enemyfires>().enabled = true;
            GetComponent<Animation>().Play("StandingFire");


        }
    }
    void LookAtPlayer()
    {
        // The player is looked up by tag on every call. If no object has the Player tag, player is
        // null and the next line throws.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        direct = player.transform.position - transform.position;
        direct.y = 0;
        // The allowed turn per frame grows with play time: at 4 seconds it is 2 degrees.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direct), Time.time * 0.5f);
    }
}

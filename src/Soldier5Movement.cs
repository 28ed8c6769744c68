/*
 * After the static flag Soldier5Moves.soldierDead4 is set, each frame turns this soldier
 * horizontally toward the Player-tagged object, enables its enemyfires component and plays the
 * firing animation.
 */
using UnityEngine;

public class Soldier5Movement : MonoBehaviour {
    NavMeshAgent agent;
    public Transform sold5Origin;
    private Vector3 direct;


    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Soldier5Moves.soldierDead4)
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
        // With y set to zero, the rotation only spins the soldier around its vertical axis.
        direct.y = 0;
        // The maximum turn step rises with total play time. At 6 seconds it is 3 degrees per
        // frame.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(direct), Time.time * 0.5f);
    }
}

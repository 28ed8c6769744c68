/*
 * Moves a NavMeshAgent to pickOrigin, shows its "Cube" child when it gets there, then sends it on
 * to pickDest and stops the wheel animation on arrival.
 */
using UnityEngine;

public class PickUpMovement : MonoBehaviour {
    public Transform pickOrigin, pickDest;
    public dfPanel Failedpanel;
    NavMeshAgent agent;

	// Use this for initialization
	void Start () {
        agent = GetComponent<NavMeshAgent>();
        agent.destination = pickOrigin.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Both checks run every frame and use a 1-unit radius. While the agent stays near the
        // origin, the child is shown again and the destination is set again.
        if (Vector3.Distance(agent.transform.position, pickOrigin.position) <= 1f)
        {
            this.gameObject.transform.FindChild("Cube").active = true;
            agent.destination = pickDest.transform.position;

        }
        // Arrival only stops the animation. The destination stays set to pickDest.
        if (Vector3.Distance(agent.transform.position, pickDest.position) <= 1f)
        {
            GetComponent<Animation>().Stop("WheelsAnim");
            
        }
	}

}

using UnityEngine;

public class TrafficMovement : MonoBehaviour
{
    public GameObject truckObj;
    public GameObject Source;

    float distance;
    float waypointDistance;
    float truckDistance;

    UnityEngine.NavMeshAgent agent;
    public Transform[] target;

    bool setDest;

    int j;

    // Start is called before the first frame update
    void Start()
    {
        agent = this.GetComponent<UnityEngine.NavMeshAgent>();

        // target must be non-empty; Random.Range with ints excludes the upper bound, so j is a
        // valid index.
        j = Random.Range(0, target.Length);

        truckObj = GameObject.FindGameObjectWithTag("Truck");
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is measured from Source, not from this agent, to the current waypoint.
        waypointDistance = Vector3.Distance(target[j].position, Source.transform.position);

        if (waypointDistance <= 3)
        {
            setDest = true;
            SetNewDestination();
        }

        else
        {
            agent.SetDestination(target[j].transform.position);
            agent.speed = 10;
        }

        // This check runs after the waypoint check, so within 20 units of the truck Stop wins in
        // the same frame.
        truckDistance = Vector3.Distance(this.transform.position, truckObj.transform.position);

        if (truckDistance <= 20)
        {
            agent.Stop();
        }
        else
        {
            // Resume undoes Stop once the truck is over 20 units away; re-setting the destination
            // alone leaves the agent stopped.
            agent.Resume();
            agent.SetDestination(target[j].transform.position);
            agent.speed = 10;
        }


    }

    void SetNewDestination()
    {
        // May pick the same waypoint again, which at under 3 units picks once more next frame.
        j = Random.Range(0, target.Length);      
    }
   
}

/*
 * Steers the NavMeshAgent toward Target and sets a new destination only when the agent has no path
 * or the target has moved since the last request.
 */
using UnityEngine;

public class navmeshcontroller : MonoBehaviour
{
    NavMeshAgent NavMeshAgent;

    public GameObject Target;
    bool TargetAquired;
    bool DestinationChanged;

    Vector3 SelectedDestination;
    // Use this for initialization
    void Start()
    {
        NavMeshAgent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!NavMeshAgent.hasPath || DestinationChanged)
        {
            SelectedDestination = Target.transform.position;
            DestinationChanged = false;
            NavMeshAgent.SetDestination(Target.transform.position);
        }

        // A move is flagged here and acted on in the next Update.
        if(Target.transform.position != SelectedDestination)
        {
            DestinationChanged = true;
        }
    }
}

// Stand-in for Unity's NavMeshAgent: walks straight to its destination.
namespace UnityEngine.AI;

public class NavMeshAgent : MonoBehaviour
{
    public float speed = 3.5f, remainingDistance;
    public bool pathPending;
    Vector3 destination;

    public void SetDestination(Vector3 target)
    {
        destination = target;
        remainingDistance = Vector3.Distance(target, transform.position);
        Print(name + " heads for " + target.ToString("0.0"));
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, destination, Math.Min(speed * Time.deltaTime, remainingDistance));
        remainingDistance = Math.Max(remainingDistance - speed * Time.deltaTime, 0);
    }
}

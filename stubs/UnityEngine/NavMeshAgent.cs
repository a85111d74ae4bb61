// Stand-in for Unity's NavMeshAgent: walks straight to its destination.
namespace UnityEngine.AI;

public class NavMeshAgent : MonoBehaviour
{
    public float speed = 3.5f, remainingDistance;
    /// <summary>
    /// pathPending stays false here; Unity sets it while computing a path.
    /// </summary>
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
        float step = Math.Min(speed * Time.deltaTime, remainingDistance);
        transform.position = Vector3.MoveTowards(transform.position, destination, step);
        remainingDistance -= step;
    }
}

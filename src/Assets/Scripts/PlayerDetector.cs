/*
 * Raises its enter and exit events for any collider at all, without checking what it is.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayerDetector : MonoBehaviour
{
    public UnityEvent TriggeredEnter;
    public UnityEvent TriggeredExit;

    private void OnTriggerEnter(Collider other)
    {
        TriggeredEnter.Invoke();
    }

    private void OnTriggerExit(Collider other)
    {
        TriggeredExit.Invoke();
    }
}

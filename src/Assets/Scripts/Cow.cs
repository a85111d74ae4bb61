/*
 * Drives a cow across the navmesh. Only the instance with network authority keeps its NavMeshAgent
 * and runs the coroutines; other instances destroy the agent. GetOutOfBarn starts random wandering
 * inside the CowsArea1 box after a random delay and also starts mooing. GoToField stops both
 * coroutines and wanders in CowsArea2 without a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Networking;

public class Cow : NetworkBehaviour
{
    public NavMeshAgent NavMeshAgent;
    public Animator Animator;
    private Transform curTarget;

    void Start()
    {
        if (!hasAuthority)
        {
            Destroy(NavMeshAgent);
            return;
        }
    }

    public void GetOutOfBarn()
    {
        if (!hasAuthority) return;

        curTarget = GameObject.Find("CowsArea1").transform;
        StartCoroutine(Go(true));
        StartCoroutine(Sounds());
    }

    IEnumerator Sounds()
    {
        while (true)
        {
            // Random.value lies in 0..1, so each gap between sounds is 0 to 5 seconds.
            yield return new WaitForSeconds(Random.value * 5f);
            GetComponent<AudioSource>().Play();
        }
    }

    public void GoToField()
    {
        if (!hasAuthority) return;

        curTarget = GameObject.Find("CowsArea2").transform;
        StopAllCoroutines();
        StartCoroutine(Go(false));
    }

    IEnumerator Go(bool waitAtStart)
    {
        if (!hasAuthority) yield break;
        if (waitAtStart) yield return new WaitForSeconds(Random.value * 5f);

        while (true)
        {
            NewDest();
            Animator.SetBool("Walking", true);
            while (NavMeshAgent.remainingDistance > Mathf.Epsilon || NavMeshAgent.pathPending) yield return null;
            Animator.SetBool("Walking", false);
            yield return new WaitForSeconds(Random.value * 5f);
        }
    }

    void NewDest()
    {
        BoxCollider bc = curTarget.GetComponent<BoxCollider>();
        // Picks a point inside the target box's X and Z extent at the target's height. For
        // example, a size.x of 10 gives an X offset between -5 and 5.
        Vector3 v = new Vector3(curTarget.position.x + Random.Range(-bc.size.x / 2, bc.size.x / 2), curTarget.position.y,
            curTarget.position.z + Random.Range(-bc.size.z / 2, bc.size.z / 2));
        NavMeshAgent.SetDestination(v);
    }

    void Update()
    {
    }
}

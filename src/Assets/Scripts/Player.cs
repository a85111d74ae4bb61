/*
 * On start, gives the scene's PlayerControlSwitch the local player's first-person controller and
 * tells it whether this instance runs as server.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityStandardAssets.Characters.FirstPerson;

public class Player : NetworkBehaviour
{
    void Start()
    {
        if (isLocalPlayer)
        {
            FindObjectOfType<PlayerControlSwitch>().FirstPersonController = GetComponent<FirstPersonController>();
        }
        FindObjectOfType<PlayerControlSwitch>().IsServer = isServer;
	}
}

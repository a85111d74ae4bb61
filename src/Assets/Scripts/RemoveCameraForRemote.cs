/*
 * Removes the flare layer, camera and audio listener from every player copy that is not the local
 * player.
 */
using UnityEngine;
using UnityEngine.Networking;

public class RemoveCameraForRemote : NetworkBehaviour
{
    void Start()
    {
        if (!isLocalPlayer)
        {
            Destroy(GetComponentInChildren<FlareLayer>());
            Destroy(GetComponentInChildren<Camera>());
            Destroy(GetComponentInChildren<AudioListener>());
        }
	}
}

/*
 * Keeps the Torus only when this instance's server role matches ImServer.
 */
using UnityEngine;
using UnityEngine.Networking;

public class RemoveTorusIfRemote : NetworkBehaviour
{
	public GameObject Torus;
	public bool ImServer;
	// Use this for initialization
	void Start () 
	{
	    if (isServer != ImServer) Destroy(Torus);
    }
}

/*
 * Extends the network manager. The first player added on the server gets no extra control, and
 * each player added after that has its connection given client authority over Farmer. The music is
 * turned on when a client connects and when the server sees a connection.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.NetworkSystem;

public class MyNetworkManager : NetworkManager
{
    public GameObject PlayerGameObj;
    public GameObject LobbyCam;
    public NetworkIdentity Farmer;
    public GameObject Music;
    private bool first = true;

    public override void OnServerAddPlayer(NetworkConnection conn, short playerControllerId)
    {
        base.OnServerAddPlayer(conn, playerControllerId);
        if (!first) Farmer.AssignClientAuthority(conn);
        first = false;
    }

    public override void OnClientConnect(NetworkConnection conn)
    {
        base.OnClientConnect(conn);
        Music.SetActive(true);
    }

    public override void OnServerConnect(NetworkConnection conn)
    {
        base.OnServerConnect(conn);
        Music.SetActive(true);
    }
}

// Stand-in for Unity's UNET between this process's games.
using UnityEngine.Networking.Match;

namespace UnityEngine.Networking;

public class NetworkConnection(int connectionId)
{
    public int connectionId = connectionId;
}

public class NetworkIdentity : Component
{
    public bool isLocalPlayer;
    public NetworkConnection clientAuthorityOwner;
    /// <summary>
    /// Only the server game holds authority here, and only until it hands the object to a
    /// connection; in UNET the owning client gets hasAuthority too.
    /// </summary>
    public bool hasAuthority => game.IsServer && clientAuthorityOwner == null;

    public void AssignClientAuthority(NetworkConnection conn)
    {
        clientAuthorityOwner = conn;
        Print(name + " handed to connection " + conn.connectionId);
    }
}

public class NetworkBehaviour : MonoBehaviour
{
    public bool isServer => game.IsServer;
    public bool isLocalPlayer => GetComponent<NetworkIdentity>().isLocalPlayer;
    public bool hasAuthority => GetComponent<NetworkIdentity>().hasAuthority;
}

public static class NetworkServer
{
    public static void Listen(MatchInfo matchInfo, int port) => Debug.Log("listening on port " + port);
}

public class NetworkManager : MonoBehaviour
{
    public GameObject playerPrefab;
    public NetworkMatch matchMaker;
    NetworkManager server;
    public static NetworkManager singleton => FindObjectOfType<NetworkManager>();
    public void StartMatchMaker() => gameObject.Add(matchMaker = new NetworkMatch());

    public void StartHost(MatchInfo info)
    {
        game.IsServer = true;
        info.host = this;
        StartClient(info);
    }

    public void StartClient(MatchInfo info)
    {
        game.IsClient = true;
        var conn = new NetworkConnection(info.host == this ? 0 : 1);
        (server = info.host)?.OnServerConnect(conn);
        OnClientConnect(conn);
    }

    public virtual void OnServerConnect(NetworkConnection conn)
    {
    }

    public virtual void OnClientConnect(NetworkConnection conn)
    {
        server?.OnServerAddPlayer(conn, 0);
        if (server != this) Spawn(true);
    }

    public virtual void OnServerAddPlayer(NetworkConnection conn, short playerControllerId) => Spawn(conn.connectionId == 0);

    void Spawn(bool local)
    {
        var current = Game.Current;
        Game.Current = game;
        playerPrefab.Copy(null).GetComponent<NetworkIdentity>().isLocalPlayer = local;
        Game.Current = current;
    }
}

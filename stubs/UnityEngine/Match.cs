// Stand-in for Unity's matchmaking service: in memory, it answers on the next frame.
using System.Collections;
using UnityEngine.Networking.Types;

namespace UnityEngine.Networking.Match;

public class MatchInfoSnapshot
{
    public NetworkID networkId;
    public string name;
    public int currentSize, maxSize;
    internal NetworkManager host;
}

public class MatchInfo : MatchInfoSnapshot
{
    public NodeID nodeId;
}

public class NetworkMatch : MonoBehaviour
{
    public static List<MatchInfoSnapshot> Matches = new();

    IEnumerator NextFrame(Action answer)
    {
        yield return null;
        answer();
    }

    /// <summary>
    /// Page and page size are ignored here, while Unity pages the list.
    /// </summary>
    public void ListMatches(int page, int pageSize, string name, bool noPrivate, int elo, int domain,
        Action<bool, string, List<MatchInfoSnapshot>> done) =>
        StartCoroutine(NextFrame(() => done(true, "", Matches.FindAll(m => m.name == name))));

    public void CreateMatch(string name, uint size, bool advertise, string password, string publicAddress,
        string privateAddress, int elo, int domain, Action<bool, string, MatchInfo> done)
    {
        Matches.Add(new MatchInfo { networkId = (NetworkID)Matches.Count, name = name, maxSize = (int)size });
        JoinMatch(Matches[^1].networkId, "", "", "", 0, 0, done);
    }

    public void JoinMatch(NetworkID id, string password, string publicAddress, string privateAddress, int elo,
        int domain, Action<bool, string, MatchInfo> done)
    {
        var m = (MatchInfo)Matches[(int)id];
        StartCoroutine(NextFrame(() =>
        {
            if (m.currentSize == m.maxSize) done(false, "full", null);
            else
            {
                Print((m.currentSize++ == 0 ? "created" : "joined") + " match " + m.name);
                done(true, "", m);
            }
        }));
    }
}

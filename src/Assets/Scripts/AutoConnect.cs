/*
 * Pairs players through Unity's matchmaking service. On start it lists up to ten matches and joins
 * the first one that holds exactly one player; otherwise it creates and hosts a new two-player
 * match. Each matchmaker call is asynchronous, so control carries on in the callbacks
 * MatchesFound, OnJoinInternetMatch and OnInternetMatchCreate. A failed join also falls back to
 * creating a match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;
using UnityEngine.Networking.Types;

public class AutoConnect : MonoBehaviour
{
	private NetworkID networkId;
	private NodeID nodeId;
	
	void Start ()
	{
		// StartMatchMaker sets up NetworkManager.singleton.matchMaker, which every later call in
		// this class goes through.
		NetworkManager.singleton.StartMatchMaker();
		NetworkManager.singleton.matchMaker.ListMatches(0, 10, "default", true, 0, 0, MatchesFound);
    }

	private void MatchesFound(bool success, string extendedInfo, List<MatchInfoSnapshot> matches)
	{
		if (success)
		{
		    bool filled = false;
			foreach (var m in matches)
			{
				// Full or empty matches are skipped, and the break sends only one join request.
				if (m.currentSize == 1)
				{
					NetworkManager.singleton.matchMaker.JoinMatch(m.networkId, string.Empty, string.Empty,
						string.Empty, 0, 0, OnJoinInternetMatch);
					filled = true;
                    break;
				}
			}

            // This runs when the list is empty or when no listed match has exactly one member.
            if (!filled)
			    NetworkManager.singleton.matchMaker.CreateMatch(
				    "default", 2, true, string.Empty, string.Empty, string.Empty, 0, 0, OnInternetMatchCreate);
		}
		else
		{
			Debug.LogError("Error MatchesFound");
         }
		
	}

	private void OnInternetMatchCreate(bool success, string extendedInfo, MatchInfo hostInfo)
	{
		if (success)
		{
			NetworkServer.Listen(hostInfo, 9000);
			NetworkManager.singleton.StartHost(hostInfo);
		}
		else
		{
			Debug.LogError("Error OnInternetMatchCreate");
		}
	}

	private void OnJoinInternetMatch(bool success, string extendedInfo, MatchInfo matchInfo)
	{
		if (success)
		{
			networkId = matchInfo.networkId;
			nodeId = matchInfo.nodeId;
			NetworkManager.singleton.StartClient(matchInfo);
		}
		else
		{
			Debug.LogError("Error OnJoinInternetMatch");
			NetworkManager.singleton.matchMaker.CreateMatch(
				"default", 2, true, string.Empty, string.Empty, string.Empty, 0, 0, OnInternetMatchCreate);
		}
	}
}

/*
 * A pickable cow. Using it sends the cow to the field, but only on the instance that holds network
 * authority over it.
 */
using UnityEngine;
using UnityEngine.Networking;

public class CowPickup : PickableItem
{
    public override void UseItem()
    {

        Debug.Log("COWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWWW");
        if (GetComponent<NetworkIdentity>().hasAuthority) GetComponent<Cow>().GoToField();
    }
}

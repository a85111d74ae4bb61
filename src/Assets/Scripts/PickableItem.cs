/*
 * Base type for carried items; each subclass decides what using it does.
 */
using UnityEngine;

public abstract class PickableItem : MonoBehaviour
{
    public abstract void UseItem();
}

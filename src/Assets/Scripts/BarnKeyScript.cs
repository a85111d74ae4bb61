/*
 * A pickable key that works only while it overlaps the object named DoorsTrigger. Using it there
 * plays the doors' open animation, destroys the key and sends every Cow in the scene out of the
 * barn.
 */
using UnityEngine;

public class BarnKeyScript : PickableItem
{
    public Animator DoorsAnim;

    bool isNearDoors;

    void Start()
    {
    }

    public override void UseItem()
    {
        if (isNearDoors)
        {
            DoorsAnim.SetBool("Open", true);
            Destroy(gameObject);
            foreach (var cow in FindObjectsOfType<Cow>()) cow.GetOutOfBarn();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "DoorsTrigger") isNearDoors = true;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "DoorsTrigger") isNearDoors = false;
    }
}

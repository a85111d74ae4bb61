/*
 * Lets a player carry one item on its head. Entering a trigger tagged PickupObj remembers that
 * object as a candidate. Pressing E picks the candidate up if nothing is carried, or otherwise
 * uses the carried PickableItem. Either action plays a sound and advances the missions UI.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
    public GameObject MyObject;
    public Transform OnTheHead;
    public AudioSource YAY;
    public Animator MissionsUI;
    private GameObject tmpObject;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PickupObj")
        {
            Debug.Log("I CAN TAKE THAT");
            // Only the first candidate is kept until it is taken; leaving its trigger does not
            // clear it.
            if (!tmpObject) tmpObject = other.transform.gameObject;
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
            if (tmpObject && !MyObject)
            {
                YAY.Play();
                TakeObject();
                NextMissionUI();
            }
            else if (MyObject && MyObject.GetComponent<PickableItem>())
            {
                YAY.Play();
                MyObject.GetComponent<PickableItem>().UseItem();
                NextMissionUI();
            }
    }

    void NextMissionUI()
    {
        MissionsUI.SetTrigger("Next");
    }

    void TakeObject()
    {
        MyObject = tmpObject;
        tmpObject = null;
        MyObject.transform.SetParent(OnTheHead);
        MyObject.transform.localPosition = Vector3.zero;
    }
}

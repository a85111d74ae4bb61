/*
 * A pickable bucket that is used in two steps, with trigger enter and exit keeping both zone flags
 * current. Using it inside WaterZone fills it, and using it later inside PlantsArea starts the
 * plants' grow animation and destroys the bucket.
 */
using UnityEngine;

public class BucketScript : PickableItem
{
    public Animator PlantsAnim;
    bool isInPlantsArea;
    bool inWaterZone;
    bool haveWater;

    public void TakeWater()
    {
        GetComponent<Animator>().SetTrigger("Water");
        haveWater = true;
    }

    public override void UseItem()
    {
        if (inWaterZone)
        {
            TakeWater();
        }
        else
        {
            // The bucket must hold water here; without it the use does nothing.
            if (isInPlantsArea && haveWater)
            {
                PlantsAnim.SetBool("Grow", true);
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlantsArea")
            isInPlantsArea = true;
        else if (other.transform.gameObject.name == "WaterZone")
            inWaterZone = true;
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.name =="PlantsArea")
            isInPlantsArea = false;
        else if (other.transform.gameObject.name == "WaterZone")
            inWaterZone = false;
    }
}

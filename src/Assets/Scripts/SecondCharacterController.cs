/*
 * Moves a character each frame from the input axes. Horizontal input turns it, and vertical input
 * moves it forward or back while setting the walking animation.
 */
using UnityEngine;

public class SecondCharacterController : MonoBehaviour
{
    public CharacterController CharacterController;
    public float RotationSpeed;
    public float MoveSpeed;
    public float MoveFactor;
    public Animator Animator;

    public void Update()
    {
        transform.localRotation *= Quaternion.AngleAxis(Input.GetAxis("Horizontal") * RotationSpeed * Time.deltaTime, Vector3.up);

        float vert = Input.GetAxis("Vertical");
        if (Mathf.Abs(vert) > Mathf.Epsilon)
        {
            CharacterController.Move(transform.forward * MoveSpeed * MoveFactor * vert * Time.deltaTime);
            Animator.SetBool("Walking",true);
        }
        else Animator.SetBool("Walking", false);
        // A steady downward move of 5 units per second works as gravity and keeps the controller
        // on the ground.
        CharacterController.Move(5f * Vector3.down * Time.deltaTime);
    }
}

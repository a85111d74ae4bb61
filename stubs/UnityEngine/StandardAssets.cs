// Stand-in for FirstPersonController of Unity's Standard Assets: only its walk speed.
namespace UnityStandardAssets.Characters.FirstPerson;

public class FirstPersonController : UnityEngine.MonoBehaviour
{
    public float m_WalkSpeed;
}

// Stand-in for Unity's UnityEvent, with the listener that the scene gives it.
namespace UnityEngine.Events;

public class UnityEvent(Action listener)
{
    public void Invoke() => listener();
}

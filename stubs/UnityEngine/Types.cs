// Stand-in for UNET's match ids and messages.
namespace UnityEngine.Networking.Types
{
    public enum NetworkID
    {
    }

    public enum NodeID
    {
    }
}

namespace UnityEngine.Networking.NetworkSystem
{
    class Placeholder;
}

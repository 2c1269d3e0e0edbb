// Stand-in for Photon's networked script base class: here a plain engine script, with no network.
namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
    }
}

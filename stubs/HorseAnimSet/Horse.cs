// Stand-in for Malbers' Horse AnimSet (Asset Store): the horse's controller (speeds, jump), the rider and the Invector bridge.
using UnityEngine;

public class HorseController : MonoBehaviour
{
    public bool Speed1, Speed2, Speed3, Jump;
    public int starts { get; private set; }
    public void Start() { starts++; }
}

public class Rider3rdPerson : MonoBehaviour
{
    /// Whether the rider stands where it can mount (the host sets it as the horse's trigger would).
    public bool Can_Mount;
}

public class InvectorCompatible : MonoBehaviour
{
    public bool Mounted;
}

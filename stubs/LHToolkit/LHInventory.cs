// Stand-in for LHToolkit's inventory (Asset Store): slots with a count.
using System.Collections.Generic;
using UnityEngine;

namespace LHToolkit.Misc
{
    public class LHInventory : MonoBehaviour
    {
        [System.Serializable]
        public class Slot { public string name; public int count; }
        public List<Slot> inventory = new List<Slot>();
    }
}
namespace LHToolkit { internal static class Namespace { } }

// Stand-in for AI Behaviors (Asset Store): an NPC's states, found by type and by name; a change of state must name one of them.
using System.Linq;
using UnityEngine;

namespace AIBehavior
{
    public class BaseState : MonoBehaviour { }
    public class PatrolState : BaseState { public Transform patrolPointsGroup; }
    public class FleeState : BaseState { public Transform fleeToTarget; }

    public class AIBehaviors : MonoBehaviour
    {
        public BaseState initialState;
        /// The states on this object and its children.
        public BaseState[] states => GetComponentsInChildren<BaseState>(true);
        public T GetState<T>() where T : BaseState => states.OfType<T>().FirstOrDefault();
        public T[] GetStates<T>() where T : BaseState => states.OfType<T>().ToArray();
        public BaseState GetStateByName(string name) => states.FirstOrDefault(s => s.name == name);
        public void ChangeActiveStateByName(string name) { if (GetStateByName(name) == null) throw new System.ArgumentException("No state named " + name); }
    }
}

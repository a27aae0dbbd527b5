// Stand-in for the Invector Third Person Controller (Asset Store): the game controller and its current player,
// the controller/motor (health, stamina), the melee manager, the ragdoll, and Damage with the TakeDamage message.
// The motor's moves belong to the controller, which is not rebuilt.
using UnityEngine;

public class Damage
{
    public int value;
    public Damage(int value, bool ignoreDefense, bool activeRagdoll, Transform sender, int reactionId, Vector3 hitPosition, string attackName)
    {
        this.value = value;
    }
}

namespace Invector
{
    public class vMeleeManager : MonoBehaviour
    {
        public int inits { get; private set; }
        public void Init() { inits++; }
    }

    /// Health and stamina; the TakeDamage message lowers the health.
    public class vThirdPersonMotor : Invector.CharacterController.vThirdPersonInput
    {
        public float currentHealth = 100f;
        public float maxStamina = 200f;
        public float currentStamina = 200f;
        /// How many times the skills were checked again (the game's own addition to the motor).
        public int movementSkillChecks { get; private set; }
        public void TakeDamage(Damage damage)
        {
            if (damage == null || currentHealth <= 0) return;
            currentHealth = Mathf.Max(0, currentHealth - damage.value);
        }
        public void StaminaInstantRecovery() { currentStamina = maxStamina; recovering = false; }
        public void CheckMovementSkill() => movementSkillChecks++;
    }

    /// The scene's controller: its instance is the one the scene holds, currentPlayer its player.
    public class vGameController : MonoBehaviour
    {
        public static vGameController instance;
        public GameObject currentPlayer;
        protected virtual void Awake() { instance = this; }
        protected virtual void OnDestroy() { if (instance == this) instance = null; }
    }

}

namespace Invector.CharacterController
{
    public class vThirdPersonInput : MonoBehaviour
    {
        /// Stamina is recovering.
        public bool recovering;
    }

    public class vThirdPersonAnimator : Invector.vThirdPersonMotor { }

    /// The body's ragdoll: ActivateRagdoll makes it fall.
    public class vRagdoll : MonoBehaviour
    {
        public bool isActive { get; private set; }
        /// <summary>
        /// Only flips the flag and turns the Animator off here; Invector's ragdoll also hands the
        /// bones to physics.
        /// </summary>
        public void ActivateRagdoll() { isActive = true; var a = GetComponent<Animator>(); if (a) a.enabled = false; }
    }


    public class vThirdPersonController : vThirdPersonAnimator
    {
        public int starts { get; private set; }
        public virtual void Start() { starts++; }
    }
}

namespace Invector.CharacterMotor { internal static class Namespace { } }
namespace Invector.CameraController { public class vThirdPersonCamera : MonoBehaviour { } }
namespace Invector.vCharacterController { internal static class Namespace { } }
namespace Invector.vCharacterController.vActions { internal static class Namespace { } }


// Stand-ins for Unity's legacy Standard Assets: CharacterMotor and MouseLook (global, as their callers reach them),
// CrossPlatformInput, ImageEffects.BlurOptimized, CinematicEffects.DepthOfField and StylisticFog. They keep their settings.
using UnityEngine;

public class CharacterMotor : MonoBehaviour { }

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;
}

public class StylisticFog : MonoBehaviour { }

namespace UnityStandardAssets { internal static class Namespace { } }
namespace UnityStandardAssets.CrossPlatformInput { public static class CrossPlatformInputManager { } }
namespace UnityStandardAssets.ImageEffects { public class BlurOptimized : MonoBehaviour { } }
namespace UnityStandardAssets.CinematicEffects { public class DepthOfField : MonoBehaviour { } }

// Stand-in for the outside BackgroundSound asset: the scene's ambient sound, switched on and off by enabling it.
using UnityEngine;

public class BackgroundSound : MonoBehaviour { }

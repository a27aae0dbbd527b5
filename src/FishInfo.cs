/*
 * Holds a fish's display name, brain weight and sprite for catches.
 */
using UnityEngine;

public class FishInfo : MonoBehaviour
{
    public string fishName;
    public float brainWeight;
    public Sprite fishImage;
}

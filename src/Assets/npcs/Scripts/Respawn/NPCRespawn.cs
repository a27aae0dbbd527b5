using UnityEngine;

/// <summary>
/// Serializable so respawn entries can be edited in the inspector. An NPC's Die sets vivo to false.
/// </summary>
[System.Serializable]
public class NPCRespawn
{
    public GameObject prefab;
    public Transform posicao;
    public bool vivo;
    public Transform waypointPadrao;
    public Transform targetFuga;

    public string estadoInicial;
}

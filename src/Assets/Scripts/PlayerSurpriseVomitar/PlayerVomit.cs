/*
 * Instantiates prefabVomito at the posicaoVomito object's position and rotation, as a child of
 * that object's parent.
 */
using UnityEngine;

public class PlayerVomit : MonoBehaviour
{
    public GameObject posicaoVomito;
    public GameObject prefabVomito;

    public void Vomitar()
    {
        Instantiate(prefabVomito, posicaoVomito.transform.position, posicaoVomito.transform.rotation, posicaoVomito.transform.parent);
    }
}

/*
 * Refills the current player's first inventory slot to 10, and swaps a closed object for its
 * opened version.
 */
using UnityEngine;
using LHToolkit;

public class LockPickHelper : MonoBehaviour
{
    public GameObject closedInstance;
    public GameObject openedPrefab;

    public GameObject textoInteracao;

    public void ResetLockpicks()
    {
        LHToolkit.Misc.LHInventory inventory = Invector.vGameController.instance.currentPlayer.GetComponent<LHToolkit.Misc.LHInventory>();

        inventory.inventory[0].count = 10;
    }

    public void Opened()
    {
        textoInteracao.SetActive(false);
        openedPrefab.SetActive(true);

        // The closed instance is destroyed, while the opened object is only activated.
        Destroy(closedInstance);
    }
}

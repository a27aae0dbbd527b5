using UnityEngine;

public class desligarMissoesAnteriores : MonoBehaviour //Usado porque o unity nao queria desativar as missoes
{
    // Start is called before the first frame update
    void Start()
    {
        // This runs once at Start. Nothing in this script turns missoes back on.
        missoes.SetActive(false);
    }
    
    public GameObject missoes;
}

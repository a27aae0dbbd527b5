using UnityEngine;
using Invector.CharacterController;
using Invector;

public class debilitarJohn : MonoBehaviour
{
    void Start()
    {
        // This needs vGameController.instance and its currentPlayer to be set before this Start
        // runs.
        GerenciadorDeHabilidades gerenciador = vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>(); //ta achando que currentplayer eh o o player; mas por acaso no primeiro debilitado eh segundo necessario
    }

}

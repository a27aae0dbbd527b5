/*
 * A player-triggered zone that shows one respawn situation at a time. On entry it notifies its
 * manager, then applies any pending reset by adopting the manager's Situacao and resetting all
 * situations, and then spawns the current situation. On exit it destroys that same situation.
 */
using UnityEngine;
using Invector.vCharacterController.vActions;

public class Setor : MonoBehaviour
{
    public SetoresManager manager;

    public SituacaoRespawn[] situacoes;

    [SerializeField]
    public int situacaoAtualDoSetor;
    public bool playerDentroDoSetor;

    private bool resetRespawn = false;

    public void MarcarRespawnPraReset()
    {
        resetRespawn = true;
    }

    void Start()
    {
        situacaoAtualDoSetor = 1;
    }

    private void OnTriggerEnter(Collider other)
    {
        // playerDentroDoSetor stops a second spawn while the player is already counted as inside.
        if (other.tag == "Player" && !playerDentroDoSetor)
        {
            manager.PlayerEntrouNoSetor();
            playerDentroDoSetor = true;

            if (resetRespawn)
            {                
                situacaoAtualDoSetor = manager.Situacao;

                foreach(SituacaoRespawn situacao in situacoes)
                {
                    situacao.ResetRespawn();
                }
                resetRespawn = false;
            }

            // situacaoAtualDoSetor is 1-based, so a value of 1 spawns situacoes[0]; it must stay
            // between 1 and situacoes.Length.
            situacoes[situacaoAtualDoSetor - 1].Instanciar();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            manager.PlayerSaiuDoSetor();
            playerDentroDoSetor = false;

            situacoes[situacaoAtualDoSetor - 1].Destruir();
        }
    }
}

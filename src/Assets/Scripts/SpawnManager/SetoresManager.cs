/*
 * Turns a running death count into a situation number and pushes changes to its active child Setor
 * zones. Start registers itself as each child's manager. Each assignment to Situacao flags the
 * children for a reset, which a child applies on the player's next entry.
 */
using Invector.vCharacterController.vActions;
using UnityEngine;

public class SetoresManager : MonoBehaviour
{

    private const int MAX_SITUACOES = 10;
    

    public int[] mortesPorSituacao = new int[]
    {
        3, 6, 10, 15, 20, 30, 50, 75, 100
    };
    public bool IsPlayerHere;
    public int numeroDeMortesAtual = 0;

    [SerializeField]
    private int situacao;

    public int Situacao {
        get
        {
            return situacao;
        }
        set
        {
            situacao = value;
            MarcarSetoresParaReset();
        }
    }

    private void Start()
    {
        RegistrarNosSetores();   
    }

    public void RegistrarMorte()
    {

        numeroDeMortesAtual++;

        // Percorrendo do último indice pro primeiro 
        for (int i = mortesPorSituacao.Length - 1; i >= 0; i--)
        {   
            // caso a contagem de mortes do setor seja maior que o número "N" de mortes de um setor na situação "S"
            if(numeroDeMortesAtual >= mortesPorSituacao[i])
            {
                // The thresholds are scanned from the top, and index i gives situation i + 2. With
                // 7 deaths the first match is 6 at index 1, so Situacao becomes 3; below 3 deaths
                // it keeps its value. Every later death reassigns it and re-flags the sectors.
                Situacao = (i + 2);
                break;
            }
        }
    }

    void MarcarSetoresParaReset()
    {
        Setor[] setores = GetComponentsInChildren<Setor>();

        foreach(Setor setor in setores)
        {
            setor.MarcarRespawnPraReset();
        }
    }

    public void RegistrarNosSetores()
    {
        Setor[] setores = GetComponentsInChildren<Setor>();

        foreach( Setor setor in setores )
        {
            setor.manager = this;
        }
    }

    public void PlayerEntrouNoSetor()
    {
        IsPlayerHere = true;
    }

    public void PlayerSaiuDoSetor()
    {
        IsPlayerHere = false;
    }

    /// <summary>
    /// Sets situation 6 directly, without flagging a reset, so a pending reset would replace it
    /// with Situacao.
    /// </summary>
    public void RegistrarNosSetoresFinal()
    {
        Setor[] setores = GetComponentsInChildren<Setor>();

        foreach (Setor setor in setores)
        {
            if (!setor.playerDentroDoSetor)
                setor.situacaoAtualDoSetor = 6;
        }
    }
}

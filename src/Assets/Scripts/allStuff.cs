/*
 * One second after start, unlocks every tool flag on the persisted inventory and refreshes the
 * HUD. It then grants 100 points in each of eight skills to the current player through
 * GerenciadorDeHabilidades.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector;
using Invector.CharacterController;

public class allStuff : MonoBehaviour
{
    public atualizarUIhud hud;

    void Start()
    {
        StartCoroutine("liberar");
    }

    IEnumerator liberar()
    {
        // Because of this delay, PersistenceManager.instance and the current player are read one
        // second after Start, not during it.
        yield return new WaitForSeconds(1);
        
        print(PersistenceManager.instance.skills.movimentacao);

        PersistenceManager.instance.inventory.machado = true;
        PersistenceManager.instance.inventory.martelo = true;
        PersistenceManager.instance.inventory.lockPick = true;
        PersistenceManager.instance.inventory.lanterna = true;
        PersistenceManager.instance.inventory.pa = true;
        PersistenceManager.instance.inventory.picareta = true;

        // The HUD is refreshed after the tool flags are set, so it can show them.
        hud.atualizarTudo();
        
        var playerStuff = vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>();
        
        // These eight skills are the only ones granted; the piano and truck skills that
        // atualizarProfile displays are not included.
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_MOVIMENTACAO_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_BASQUETE_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_BICICLETA_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_CAVALO_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_ESCALAR_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_PESCAR_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_REPARAR_KEY, 100);
        playerStuff.DarPontos(GerenciadorDeHabilidades.SKILL_CARRO_KEY, 100);

    }
}

/*
 * Stores skill points per key through PersistenceManager and decides whether a skill is learned.
 * Keys must be one of the constants in SKILLS; unknown keys log an error and change nothing. Each
 * award is also shown through showSkillPoints and makes the player's vThirdPersonMotor recheck its
 * movement skill.
 */
using Invector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GerenciadorDeHabilidades : MonoBehaviour {

	//códigos das habilidades do jogo
	public static string SKILL_MOVIMENTACAO_KEY = "Skill.Jumpover";
	public static string SKILL_ESCALAR_KEY = "Skill.Climb";
	public static string SKILL_REPARAR_KEY = "Skill.Repair";
	public static string SKILL_BICICLETA_KEY = "Skill.Cycling";
	public static string SKILL_PLANTAR_KEY = "Skill.Plant";
	public static string SKILL_BASQUETE_KEY = "Skill.Basketball";
	public static string SKILL_PESCAR_KEY = "Skill.Fishing";
	public static string SKILL_CAVALO_KEY = "Skill.Horse";
	public static string SKILL_ARCO_KEY = "Skill.Bow";
	public static string SKILL_CARRO_KEY = "Skill.Car";
    public static string SKILL_PIANO_KEY = "Skill.Piano";
	public static string SKILL_CAMINHAO_KEY = "Skill.Caminhao";

	//array contendo todos os códigos das habilidades
	public static string[] SKILLS = { SKILL_MOVIMENTACAO_KEY, SKILL_ESCALAR_KEY, SKILL_REPARAR_KEY, SKILL_BICICLETA_KEY, 
										SKILL_PLANTAR_KEY, SKILL_BASQUETE_KEY, SKILL_PESCAR_KEY, SKILL_CAVALO_KEY, SKILL_ARCO_KEY,
                                        SKILL_CARRO_KEY, SKILL_PIANO_KEY, SKILL_CAMINHAO_KEY};
    public Text fraseHabilidade;
    /// <summary>
    /// ultimaHabilidade and ultimosPontos keep only the most recent award from DarPontos.
    /// </summary>
    private string ultimaHabilidade;
    private float ultimosPontos;

    //determina a quantidade de pontos minima necessarios
    private float PONTOS_PARA_GANHAR_HABILIDADE = 100;

    public showSkillPoints gerenciadorShowSkills;

    public Text[] TextUIGanhoHabilidades = new Text[3];

    // Use this for initialization
    void Start ()
    {
        PlayerPrefs.GetString("entrouCarro","false");
    }


	public void DarPontos(string[] habilidades, float[] pontos) {
		for(int i = 0; i < habilidades.Length; i++) {
			// Pairs keys and points by index, so pontos needs at least as many entries as
			// habilidades.
			DarPontos(habilidades[i], pontos[i]);
		}
	}

	public void DarPontos(string habilidade, float pontos) {
		if(HabilidadeValida(habilidade)) {
			// The new total is the stored points plus the award, e.g. 80 stored plus 25 gives 105.
			float pontosAtuais = PersistenceManager.instance.GetSkill(habilidade) + pontos;

			PersistenceManager.instance.SetSkill(habilidade, pontosAtuais);
            ultimaHabilidade = habilidade;
            ultimosPontos = pontos;

            // The counter receives only the points gained in this call, not the new total.
            gerenciadorShowSkills.iniciarContabilizar(habilidade, pontos);
           
            // Requires a vThirdPersonMotor on this same GameObject.
            transform.GetComponent<vThirdPersonMotor>().CheckMovementSkill();
		}
		else {
			// An invalid key leaves the stored points, the last-award fields and the display
			// untouched.
			Debug.LogError("Habilidade inválida. Certifique-se de usar uma chave de habilidade que conste na classe 'GerenciadorDeHabilidades'.");
		}
	}

	private void GanhouHabilidade(string habilidade)
    {
		if(HabilidadeValida(habilidade)) {
			float pontosTotais = PersistenceManager.instance.GetSkill(habilidade);
			// Strict comparison: exactly 100 points prints nothing here, while TemHabilidade
			// already counts 100 as learned.
			if(pontosTotais > PONTOS_PARA_GANHAR_HABILIDADE)
            {
                print("ganhou "+habilidade);
            }
		}
		else {
			Debug.LogError("Habilidade inválida. Certifique-se de usar uma chave de habilidade que conste na classe 'GerenciadorDeHabilidades'.");
		}
	}

	private bool HabilidadeValida(string habilidade)
    {
		// Exact, case-sensitive match against SKILLS; a null key matches nothing.
		return System.Array.FindIndex(SKILLS, valor => valor == habilidade) >= 0;
	}

	public bool TemHabilidade(string habilidade)
    {
		if(HabilidadeValida(habilidade)) {
			float pontos = PersistenceManager.instance.GetSkill(habilidade);
			// Learned at 100 or more, e.g. 99.5 is false and 100 is true.
			return pontos >= PONTOS_PARA_GANHAR_HABILIDADE;
		} else {
			Debug.LogError("Habilidade inválida. Certifique-se de usar uma chave de habilidade que conste na classe 'GerenciadorDeHabilidades'.");
			return false;
		}
	}

    IEnumerator mostrarPontosGanhos()
    {
        yield return new WaitForSeconds(1);
        fraseHabilidade.text = "Ganhou "+ultimosPontos.ToString() + " pontos em " + ultimaHabilidade + ". Pontos atuais nesta habilidade: "+PlayerPrefs.GetFloat(ultimaHabilidade) ;
    }
}

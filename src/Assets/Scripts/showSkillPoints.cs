/*
 * Shows a timed popup when the player earns points in a skill, and animates a shared progress bar
 * from that skill's stored total. Start loads the totals from PersistenceManager after 2 s.
 * iniciarContabilizar queues a popup: contabilizarPontos waits, sets the shared skill and points
 * fields, then calls ligarLogo and ligarLogo2 in that order. ligarLogo2 picks the skill's running
 * total and starts correrBarra. If the bar reaches 100, ligarLogo3 saves and marks the skill as
 * learned once. A skill string matched by no case shows no logo and starts no bar animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Lean.Localization;

public class showSkillPoints : MonoBehaviour {

	/// <summary>
	/// canvasSkills is the popup root; its active state also serves as the "popup busy" flag in
	/// contabilizarPontos.
	/// </summary>
	public GameObject canvasSkills, skillBackground, pointsBackground;
	public Text textoHabilidade, pontosAdd;
	private string skill;
	/// <summary>
	/// skill and points hold the popup currently shown; the pontos* fields are per-skill running
	/// totals, loaded once in verificarPontosIniciais and increased in ligarLogo2.
	/// </summary>
	private int points, pontosAtuais, pontosEscalar, pontosCorrer, pontosReparar,pontosBicicleta,pontosBasquete,pontosPescar,pontosCavalos,pontosCarro,pontosCaminhao,pontostraducao,pontosArco;
	public AudioClip powerBar;
	/// <summary>
	/// Logos shown in the popup header, one per skill; ligarLogo enables exactly one of them.
	/// </summary>
	public GameObject locomotionGui, repairGui, basketGui, cyclingGui, archeryGui, climbGui, driveCarGui, driveTruckGui, fishingGui, horseGui, pianoGui;
	/// <summary>
	/// Logos shown beside the progress bar, switched by ligarLogo2.
	/// </summary>
	public GameObject ilocomotionGui, irepairGui, ibasketGui, icyclingGui, iarcheryGui, iclimbGui, idriveCarGui, idriveTruckGui, ifishingGui, ihorseGui, ipianoGui;
	/// <summary>
	/// Badges shown inside canvasAdquirida when a skill first reaches 100, switched by ligarLogo3.
	/// </summary>
	public GameObject slocomotionGui, srepairGui, sbasketGui, scyclingGui, sarcheryGui, sclimbGui, sdriveCarGui, sdriveTruckGui, sfishingGui, shorseGui, spianoGui;
	public GameObject canvasAdquirida;
	/// <summary>
	/// One slider reused for every skill: ligarLogo2 resets its value to the chosen skill's total
	/// before each animation.
	/// </summary>
	public Slider barraGenerica;
	public Text valorBarra;

	// Use this for initialization
	void Start () {
		// The totals are only read 2 s later, so popups that start before then begin from zero.
		StartCoroutine(verificarPontosIniciais());
	}
		
	/// <summary>
	/// The float is truncated by the cast, so 12.9 becomes 12 points.
	/// </summary>
	public void iniciarContabilizar(string habilidade, float pontos) {
		StartCoroutine (contabilizarPontos(habilidade, (int)pontos));
	}

	IEnumerator contabilizarPontos(string habilidade, int pontos)
	{
		// Each popup is delayed 7 s before it may claim the canvas.
		yield return new WaitForSeconds (7);
		while (canvasSkills.activeSelf) yield return null; // espera o popup que está sendo mostrado
		skill = habilidade;
		points = pontos;
		canvasSkills.SetActive (true);
		skillBackground.SetActive (true);
		// ligarLogo must run after skill is assigned, because its switch reads the field.
		ligarLogo ();
		yield return new WaitForSeconds (1);
		pointsBackground.SetActive (true);
		// Example: with 15 points the text is the translated "VoceGanhou" phrase, then "15", then
		// the translated "Pontos" phrase, joined by spaces.
		pontosAdd.text = LeanLocalization.GetTranslation("UI.GanharPontos.VoceGanhou").Text+" "+points+" "+LeanLocalization.GetTranslation("UI.GanharPontos.Pontos").Text;
		// Starts the bar animation. correrBarra runs on its own, taking points × 0.03 s, so 100
		// points fill in about 3 s.
		ligarLogo2 ();
		// Whatever happens with the bar, the whole popup, including any "acquired" badge, is
		// hidden 5 s after the points appear.
		yield return new WaitForSeconds (5);
		skillBackground.SetActive (false);
		pointsBackground.SetActive (false);
		canvasAdquirida.SetActive (false);
		canvasSkills.SetActive (false);
	}

	/// <summary>
	/// Hides every header logo, then enables the one matching skill.
	/// </summary>
	void ligarLogo() {
		locomotionGui.SetActive (false);
		repairGui.SetActive (false);
		basketGui.SetActive (false);
		cyclingGui.SetActive (false);
		archeryGui.SetActive (false);
		climbGui.SetActive (false);
		driveCarGui.SetActive (false);
		driveTruckGui.SetActive (false);
		fishingGui.SetActive (false);
		horseGui.SetActive (false);
		pianoGui.SetActive (false);
		switch (skill) {
		case "Skill.Jumpover":
			locomotionGui.SetActive (true);
			break;
		case "Skill.Climb":
			climbGui.SetActive (true);
			break;
		case "Skill.Repair":
			repairGui.SetActive (true);
			break;
		case "Skill.Cycling":
			cyclingGui.SetActive (true);
			break;
		case "Skill.Basketball":
			basketGui.SetActive (true);
			break;
		case "Skill.Fishing":
			fishingGui.SetActive (true);
			break;
		case "Skill.Horse":
			horseGui.SetActive (true);
			break;
		case "Skill.Bow":
			archeryGui.SetActive (true);
			break;
		case "Skill.Car":
			driveCarGui.SetActive (true);
			break;
		case "Skill.Piano":
			pianoGui.SetActive (true);
			break;
		case "Skill.Caminhao":
			driveTruckGui.SetActive (true);
			break;
		}
	}


	/// <summary>
	/// For the matched skill, sets the bar to the total before this award, then starts correrBarra,
	/// then adds points to the total. Example: stored 90, award 15: the bar starts at 90 and counts
	/// up 15 steps, and the total becomes 105.
	/// </summary>
	void ligarLogo2() {
		ilocomotionGui.SetActive (false);
		irepairGui.SetActive (false);
		ibasketGui.SetActive (false);
		icyclingGui.SetActive (false);
		iarcheryGui.SetActive (false);
		iclimbGui.SetActive (false);
		idriveCarGui.SetActive (false);
		idriveTruckGui.SetActive (false);
		ifishingGui.SetActive (false);
		ihorseGui.SetActive (false);
		ipianoGui.SetActive (false);
		switch (skill) {
		case "Skill.Jumpover":
			ilocomotionGui.SetActive (true);
			// The bar must be set before the total is raised; otherwise the animation would start
			// from the already-updated value and overshoot.
			barraGenerica.value = pontosCorrer;
			StartCoroutine (correrBarra(points));
			pontosCorrer = pontosCorrer + points;
			break;
		case "Skill.Climb":
			iclimbGui.SetActive (true);
			barraGenerica.value = pontosEscalar;
			StartCoroutine (correrBarra(points));
			pontosEscalar = pontosEscalar + points;
			break;
		case "Skill.Repair":
			irepairGui.SetActive (true);
			barraGenerica.value = pontosReparar;
			StartCoroutine (correrBarra(points));
			pontosReparar = pontosReparar + points;
			break;
		case "Skill.Cycling":
			icyclingGui.SetActive (true);
			barraGenerica.value = pontosBicicleta;
			StartCoroutine (correrBarra(points));
			pontosBicicleta = pontosBicicleta + points;
			break;
		case "Skill.Basketball":
			ibasketGui.SetActive (true);
			barraGenerica.value = pontosBasquete;
			StartCoroutine (correrBarra(points));
			pontosBasquete = pontosBasquete + points;
			break;
		case "Skill.Fishing":
			ifishingGui.SetActive (true);
			barraGenerica.value = pontosPescar;
			StartCoroutine (correrBarra(points));
			pontosPescar = pontosPescar + points;
			break;
		case "Skill.Horse":
			ihorseGui.SetActive (true);
			barraGenerica.value = pontosCavalos;
			StartCoroutine (correrBarra(points));
			pontosCavalos = pontosCavalos + points;
			break;
		case "Skill.Bow":
			iarcheryGui.SetActive (true);
			barraGenerica.value = pontosArco;
			StartCoroutine (correrBarra(points));
			pontosArco = pontosArco + points;
			break;
		case "Skill.Car":
			idriveCarGui.SetActive (true);
			barraGenerica.value = pontosCarro;
			StartCoroutine (correrBarra(points));
			pontosCarro = pontosCarro + points;
			break;
		case "Skill.Piano":
			ipianoGui.SetActive (true);
			// "Skill.Piano" is tracked in pontostraducao and persisted under the "skillTradutor"
			// key in ligarLogo3.
			barraGenerica.value = pontostraducao;
			StartCoroutine (correrBarra(points));
			pontostraducao = pontostraducao + points;
			break;
		case "Skill.Caminhao":
			idriveTruckGui.SetActive (true);
			barraGenerica.value = pontosCaminhao;
			StartCoroutine (correrBarra(points));
			pontosCaminhao = pontosCaminhao + points;
			break;
		}
	}

	/// <summary>
	/// Called only from correrBarra when the bar reaches 100. It saves through PersistenceManager
	/// each time. It shows an acquired badge and counts a learned skill only on the first time, per
	/// skill.
	/// </summary>
	void ligarLogo3() {
		PersistenceManager.instance.Save();

		slocomotionGui.SetActive (false);
		srepairGui.SetActive (false);
		sbasketGui.SetActive (false);
		scyclingGui.SetActive (false);
		sarcheryGui.SetActive (false);
		sclimbGui.SetActive (false);
		sdriveCarGui.SetActive (false);
		sdriveTruckGui.SetActive (false);
		sfishingGui.SetActive (false);
		shorseGui.SetActive (false);
		spianoGui.SetActive (false);
		switch (skill) {
		case "Skill.Jumpover":
			// The PlayerPrefs string acts as a one-time flag: once set to "true", later hits of
			// 100 show no badge and do not call AddSkillLearned again.
			if (PlayerPrefs.GetString ("skillCorrer") != "true") {
				PlayerPrefs.SetString ("skillCorrer", "true");
				slocomotionGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Climb":
			if (PlayerPrefs.GetString ("skillEscalar") != "true") {
				PlayerPrefs.SetString ("skillEscalar", "true");
				sclimbGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }

            break;
		case "Skill.Repair":
			if (PlayerPrefs.GetString ("skillReparar") != "true") {
				PlayerPrefs.SetString ("skillReparar", "true");
				srepairGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Cycling":
			if (PlayerPrefs.GetString ("skillBike") != "true") {
				PlayerPrefs.SetString ("skillBike", "true");
				scyclingGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Basketball":
			if (PlayerPrefs.GetString ("skillBasquete") != "true") {
				PlayerPrefs.SetString ("skillBasquete", "true");
				sbasketGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Fishing":
			if (PlayerPrefs.GetString ("skillPesca") != "true") {
				PlayerPrefs.SetString ("skillPesca", "true");
				sfishingGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Horse":
			if (PlayerPrefs.GetString ("skillCavalo") != "true") {
				PlayerPrefs.SetString ("skillCavalo", "true");
				shorseGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Bow":
			if (PlayerPrefs.GetString ("skillArco") != "true") {
				PlayerPrefs.SetString ("skillArco", "true");
				sarcheryGui.SetActive (true);
				canvasAdquirida.SetActive (true);
                StatsManager.Instance.AddSkillLearned();
            }
            break;
		case "Skill.Car":
			if (PlayerPrefs.GetString ("skillCarro") != "true") {
				PlayerPrefs.SetString ("skillCarro", "true");
				sdriveCarGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Piano":
			if (PlayerPrefs.GetString ("skillTradutor") != "true") {
				PlayerPrefs.SetString ("skillTradutor", "true");
				spianoGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		case "Skill.Caminhao":
			if (PlayerPrefs.GetString ("skillCaminhao") != "true") {
				PlayerPrefs.SetString ("skillCaminhao", "true");
				sdriveTruckGui.SetActive (true);
				canvasAdquirida.SetActive (true);

                StatsManager.Instance.AddSkillLearned();
            }
			break;
		}
	}

	/// <summary>
	/// Copies the persisted skill values into the local totals, truncating each to int.
	/// </summary>
	IEnumerator verificarPontosIniciais () {

		yield return new WaitForSeconds (2);
		pontosEscalar = (int)PersistenceManager.instance.skills.escalar;
		pontosReparar = (int)PersistenceManager.instance.skills.reparar;
		pontosCorrer = (int)PersistenceManager.instance.skills.movimentacao;
		pontosBicicleta = (int)PersistenceManager.instance.skills.bicicleta;
		pontosCavalos = (int)PersistenceManager.instance.skills.cavalo;
		pontosPescar = (int)PersistenceManager.instance.skills.pescar;
		pontosBasquete = (int)PersistenceManager.instance.skills.basquete;
		pontosCarro = (int)PersistenceManager.instance.skills.carro;
		pontosCaminhao = (int)PersistenceManager.instance.skills.caminhao;
		pontostraducao = (int)PersistenceManager.instance.skills.piano;
		pontosArco = (int)PersistenceManager.instance.skills.arco;
	}

	/// <summary>
	/// Plays the sound once, then raises the slider by 1 every 0.03 s, once per point, and writes
	/// the value with a "%" suffix; zero or negative points skip the loop.
	/// </summary>
	IEnumerator correrBarra(int pontos) {
		GetComponent<AudioSource> ().PlayOneShot (powerBar);
		for (int i = 1; i <= pontos; i++) {
			barraGenerica.value = barraGenerica.value + 1.0f;
			valorBarra.text = barraGenerica.value.ToString () + "%";
			yield return new WaitForSeconds (0.03f);
		}
		// Checked only after the last step. Example: from 90 with 15 points the bar ends at 105,
		// which triggers ligarLogo3; from 50 with 20 points it ends at 70 and nothing more
		// happens.
		if (barraGenerica.value >= 100) {
			ligarLogo3 ();	
		}
	}
}

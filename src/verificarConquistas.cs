using UnityEngine;

/// <summary>
/// Painel de conquistas: para cada conquista de StatsManager.Achievement, na ordem do enum,
/// mostra o objeto de desbloqueada ou o de bloqueada.
/// </summary>
public class verificarConquistas : MonoBehaviour {

	public GameObject[] desbloqueadas;
	public GameObject[] bloqueadas;

	public void atualizar(){
		for (int i = 0; i < desbloqueadas.Length; i++) {
			bool conseguiu = StatsManager.Instance.GetAchievement ((StatsManager.Achievement)i).m_bAchieved;
			desbloqueadas [i].SetActive (conseguiu);
			bloqueadas [i].SetActive (!conseguiu);
		}
	}
}

/*
 * On Start, unlocks each race or horse achievement whose flag is set in the Inspector. One object
 * can unlock several at once.
 */
using UnityEngine;

public class venceuCorridaConquista : MonoBehaviour {

	public bool corrida1, corrida2, corrida3;
	public bool cavalo1,cavalo2;

	// Use this for initialization
	void Start () {
		if (corrida1) {
			StatsManager.Instance.UnlockAchievement (StatsManager.Achievement.ACH_WIN_RACE_1);
		}
		if (corrida2) {
			StatsManager.Instance.UnlockAchievement (StatsManager.Achievement.ACH_WIN_RACE_2);
		}
		if (corrida3) {
			StatsManager.Instance.UnlockAchievement (StatsManager.Achievement.ACH_WIN_RACE_3);
		}
		if (cavalo1) {
			StatsManager.Instance.UnlockAchievement (StatsManager.Achievement.ACH_WIN_HORSE_1);
		}
		if (cavalo2) {
			StatsManager.Instance.UnlockAchievement (StatsManager.Achievement.ACH_WIN_HORSE_2);
		}
	}
}

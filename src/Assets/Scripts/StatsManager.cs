/*
 * Keeps the game's statistics and achievement flags in PlayerPrefs, with one integer key per stat
 * and one per achievement. Counters grow by reading the stored value, or 0 when the key is
 * missing, and writing back the sum. An achievement key holds 1 once unlocked, and every call to
 * GetAchievement builds a fresh Achievement_t from that key.
 */
using UnityEngine;

/// <summary>
/// Estatísticas (cérebros, policiais, vacas, pontos de basquete, habilidades aprendidas) e conquistas do jogo,
/// guardadas no PlayerPrefs. Uma conquista é desbloqueada uma vez só.
/// </summary>
public class StatsManager : MonoBehaviour {

    private static StatsManager _instance;
    /// <summary>
    /// A destroyed cached instance also tests false, so the scene is searched again; with no
    /// StatsManager present the getter gives null.
    /// </summary>
    public static StatsManager Instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType<StatsManager>();
            }
            return _instance;
        }
    }

    public enum Achievement
    {
        ACH_WIN_RACE_1,
        ACH_WIN_RACE_2,
        ACH_WIN_RACE_3,
        ACH_WIN_HORSE_1,
        ACH_WIN_HORSE_2,
        ACH_SCORE_500,
        ACH_SCORE_1000,
        ACH_SCORE_2000,
        ACH_BIG_FISH,
        ACH_FINISH_CAMPAIGN
    };

    public class Achievement_t
    {
        public bool m_bAchieved;
    }

    //keys
    private static string ACHIEVEMENT_KEY = "Stats.Achievement.";
    public static string BRAINS_KEY = "Stats.Brains";
    public static string COPS_KEY = "Stats.CopsKilled";
    public static string COWS_KEY = "Stats.CowsKilled";
    public static string BASKETBALL_KEY = "Stats.BasketBallPoints";
    public static string SKILLS_KEY = "Stats.SkillsLearned";

    public Achievement_t GetAchievement(Achievement achievement)
    {
        Achievement_t a = new Achievement_t();
        // The key joins the prefix and the enum name, for example Stats.Achievement.ACH_BIG_FISH;
        // only a stored 1 reads as achieved.
        a.m_bAchieved = PlayerPrefs.GetInt(ACHIEVEMENT_KEY + achievement, 0) == 1;
        return a;
    }

    public void UnlockAchievement(Achievement achievement)
    {
        if (GetAchievement(achievement).m_bAchieved)
        {
            return;
        }
        PlayerPrefs.SetInt(ACHIEVEMENT_KEY + achievement, 1);
    }

    void AddStat(string key, int amount)
    {
        // A missing key counts as 0: a stored 9 plus AddBasketBallPoints(3) writes 12.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + amount);
    }

    public void AddBrain()
    {
        AddStat(BRAINS_KEY, 1);
    }

    public void AddCopsKilled()
    {
        AddStat(COPS_KEY, 1);
    }

    public void AddCowsKilled()
    {
        AddStat(COWS_KEY, 1);
    }

    public void AddBasketBallPoints(int points)
    {
        AddStat(BASKETBALL_KEY, points);
    }

    public void AddSkillLearned()
    {
        AddStat(SKILLS_KEY, 1);
    }
}

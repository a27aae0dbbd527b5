// Stand-in for RacingGameKit (Asset Store): the race manager, its player racer and each racer's standing.
using UnityEngine;

namespace RacingGameKit
{
    public class Race_Manager : MonoBehaviour
    {
        public GameObject Player1;
        public bool IsRaceFinished;
    }

    public class Racer_Register : MonoBehaviour
    {
        public int RacerStanding;
    }

    public class Racer_Detail : MonoBehaviour { }
}

/*
 * Debug driver that runs tournament scenarios from key presses in Update. Q creates a new classic
 * tournament and W simulates the current one. The pairs E/R, T/Z and U/I each run one scripted
 * test, with the ordering flag on for the first key and off for the second. Each test feeds fixed
 * results through SimulateMatch and then calls OrderHierarchy to re-rank. The tests add matches to
 * whatever tournament StrikerData currently holds, so pressing Q first gives a fresh table.
 */
using UnityEngine;

public class TournamentTester : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q)) {
            InitializeClassic();
        }

        if (Input.GetKeyDown(KeyCode.W)) {
            StrikerData.Instance.Tournament.Simulate(true, false);
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            GoalDiff3Test(StrikerData.Instance.Tournament, true);
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            GoalDiff3Test(StrikerData.Instance.Tournament, false);
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            GoalDiff4Test(StrikerData.Instance.Tournament, true);
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            GoalDiff4Test(StrikerData.Instance.Tournament, false);
        }
        if (Input.GetKeyDown(KeyCode.U))
        {
            GoalFor3Test(StrikerData.Instance.Tournament, true);
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            GoalFor3Test(StrikerData.Instance.Tournament, false);
        }
    }

    public static void InitializeClassic()
    {
        StrikerData.Instance.Tournament = Tournament.CreateNew(true);
    }

    public static void GoalDiff3Test(Tournament tour, bool valid)
    {
        // Goal diff test for 3 team order
        tour.SimulateMatch(3, 0, 2, 1);
        tour.SimulateMatch(1, 0, 5, 1);
        tour.SimulateMatch(2, 0, 4, 0);

        tour.SimulateMatch(3, 1, 3, 0);
        tour.SimulateMatch(1, 2, 2, 0);
        tour.SimulateMatch(2, 3, 3, 2);

        // The flag is set only after all matches are recorded and just before re-ranking, so the
        // same results can be ordered both with and without goal difference.
        Tournament.AllowOrderByGoalDiff = valid;
        tour.OrderHierarchy();
    }

    public static void GoalDiff4Test(Tournament tour, bool valid)
    {
        tour.SimulateMatch(0, 1, 2, 0);
        tour.SimulateMatch(2, 3, 0, 7);
        tour.SimulateMatch(0, 2, 0, 3);
        tour.SimulateMatch(1, 3, 4, 0);

        Tournament.AllowOrderByGoalDiff = valid;
        tour.OrderHierarchy();
    }

    public static void GoalFor3Test(Tournament tour, bool valid)
    {
        tour.SimulateMatch(3, 0, 2, 1);
        tour.SimulateMatch(1, 0, 5, 1);
        tour.SimulateMatch(2, 0, 7, 0);

        tour.SimulateMatch(3, 1, 4, 0);
        tour.SimulateMatch(1, 2, 4, 0);
        tour.SimulateMatch(2, 3, 3, 2);

        Tournament.AllowOrderByGoalDiff = true;
        Tournament.AllowOrderByGoalFor = valid;
        tour.OrderHierarchy();
    }
}

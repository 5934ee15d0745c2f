/*
 * Plain data holder that pairs a country identifier with a score.
 */
using UnityEngine;

public class SRCountryScoreReport
{
    public int CountryID;
    public int Score;
}

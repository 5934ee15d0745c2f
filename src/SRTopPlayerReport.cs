/// <summary>
/// Plain record pairing a country id and a user name with a score.
/// </summary>
public class SRTopPlayerReport
{
	public int CountryID;
	public string UserName;
	public int Score; 
}

/*
 * Contract for reporting an achievement's progress as a percentage.
 */
namespace RalroRo
{
	public interface AchievementsFactory
	{
		void Report(Achievement achievement,float percentage) ;
	}
}

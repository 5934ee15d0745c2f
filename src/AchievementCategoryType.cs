/*
 * Defines achievement category identifiers as static ID4 values, all assigned in the static
 * constructor. Top-level categories are cast from plain integers, and subcategories are taken by
 * indexing a parent value, as Play[1] and Hit[5] are. Achievements.Consume counts progress against
 * these values and then repeats the count for the value's super when it has one.
 */
using UnityEngine;

public static class AchievementCategoryType
    {
    	public static readonly ID4 None;
        
        public static readonly ID4 Play;
        public static readonly ID4 Play_Win;
        public static readonly ID4 Play_Loose;
        
        public static readonly ID4 Collect_Trophy;
        
        public static readonly ID4 Hit;
        public static readonly ID4 Hit_Enemy;
        public static readonly ID4 Hit_Nail;
        public static readonly ID4 Hit_ExtraTime;
        public static readonly ID4 Hit_Grass;
        public static readonly ID4 Hit_Coin;
        public static readonly ID4 Hit_Cup;
        
        /// <summary>
        /// Subcategories are read from Play and Hit, so each parent must be assigned before it is
        /// indexed.
        /// </summary>
        static AchievementCategoryType()
        {
        	Play = (ID4)(2);
        	Play_Win = Play[0];
        	Play_Loose = Play[1];
        	
        	Collect_Trophy = (ID4)(3);
        	Hit = (ID4)(4);
        	Hit_Enemy = Hit[0];
        	Hit_Nail = Hit[1];
        	Hit_ExtraTime = Hit[2];
        	Hit_Grass = Hit[3];
        	Hit_Coin = Hit[4];
        	Hit_Cup = Hit[5];
        	
        	None = (ID4)(1);
        }
        
	}

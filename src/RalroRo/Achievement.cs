/*
 * A serializable achievement definition: its ID, category, target Value, texts, icon, platform
 * IDs, points and coin reward. Progress is not stored in the definition. It lives in a counter per
 * category, keyed by ID4, and in a set of completed IDs, both held on StrikerData and exposed
 * through static properties that hide the ones on AchievementBase. All achievements with the same
 * ID4 read and write one counter, and each compares it against its own Value.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace RalroRo
{
	[Serializable]
	public class Achievement : AchievementBase
    {
        public bool Disabled = false;
        public string ID;
        [ID4(BaseType = typeof(AchievementCategoryType))]
        public int ID4;
        public int Value;
        public LanguageKey Name;
        public LanguageKey Description;
        public Sprite Icon;
        public AchievementPlatformID PlatformID;
        [Range(0, 100)]
        public int Point = 1;
        public int Reward;
        
        [JsonIgnore(JsonIgnoreWhen.DefaultValue)]
		public LanguageKey InCompletedDescription
		{
			get
			{
				// Builds the text key for the not-yet-completed wording by adding "_incomplete" to
				// the description key.
				return new LanguageKey(Description.Key + "_incomplete");
			}
		}
		
        [JsonIgnore(JsonIgnoreWhen.DefaultValue)]
        public float Completition 
        {
            get 
            {
                if (!AchievementTypeCount.ContainsKey(ID4))
                    return 0;

                // Example: a counter of 3 with Value 10 gives 0.3; a counter of 15 is capped to 10
                // by CompletedCount, giving 1.
                return Mathf.Clamp01((float)CompletedCount / Value);
            }
        }

        [JsonIgnore(JsonIgnoreWhen.DefaultValue)]
        public int CompletedCount
        {
            get 
            {
                if (!AchievementTypeCount.ContainsKey(ID4))
                    return 0;

                // Caps the reported count at this achievement's target.
                return Mathf.Min(AchievementTypeCount[ID4], Value);
            }
            set
            {
                // Writing also caps the value at this achievement's Value, and that shared counter
                // is read by every achievement with the same ID4.
                if (AchievementTypeCount.ContainsKey(ID4))
                    AchievementTypeCount[ID4] = Mathf.Min(value, Value);
                else
                    AchievementTypeCount.Add(ID4, Mathf.Min(value, Value));
            }
        }

        [JsonIgnore(JsonIgnoreWhen.DefaultValue)]
        public bool Completed { get { return CompletedAchievements.Contains(ID); } }

        public bool CheckCompletition()
        {
            // Returns true only on the call that first records completion; every later call
            // returns false.
            if (CompletedAchievements.Contains(ID))
                return false;

            if (!AchievementTypeCount.ContainsKey(ID4))
                return false;

            // Compares the raw, uncapped counter, so a counter that passes Value in one large step
            // still completes.
            if (AchievementTypeCount[ID4] >= Value)
            {
                CompletedAchievements.Add(ID);
                return true;
            }
            else
                return false;
        }
        
		public static Dictionary<int, int> AchievementTypeCount
		{
			get{ return StrikerData.Instance.AchievementTypeCount; }
		}
		public static HashSet<string> CompletedAchievements
		{
			get{ return StrikerData.Instance.CompletedAchievements; }
		}

    }
}

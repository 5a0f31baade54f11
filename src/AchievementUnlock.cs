/*
 * Keeps one achievement counter per index. Start loads each counter from PlayerPrefs under the key
 * "achievement" plus its index, and the code reports progress as a percentage through the Social
 * API. SetProgress and SetDistanceProgress each raise a counter and save it at once. When the user
 * is signed in and the counter was below its max, they then call AchievementReportProgress. That
 * method turns counter over max into a 0 to 100 value and sends it under the ID string that the
 * switch pairs with the index. The two lists are parallel by index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
public class AchievementUnlock : MonoBehaviour {

    /// <summary>
    /// Set in Start from FindObjectOfType, so it is null for any caller that runs before this
    /// component's Start. If the scene holds several instances, it points at whichever one
    /// FindObjectOfType returns.
    /// </summary>
    public static AchievementUnlock achievementUnlock;
    /// <summary>
    /// Current counters, one per achievement index. Its serialized length decides how many keys
    /// Start reads, and an index past that length throws in every method here.
    /// </summary>
    public List<int> achievementProgress = new List<int>();
    /// <summary>
    /// Target counts, paired by index with achievementProgress. An entry of 0 makes the report step
    /// send 100 at once.
    /// </summary>
    public List<int> achievementMax = new List<int>();
	// Use this for initialization
	void Start () 
	{
        // A key that was never saved reads back as 0 from PlayerPrefs.GetInt, so every counter
        // starts at zero on a first run.
        for (int i = 0; i < achievementProgress.Count; i++)
            achievementProgress[i] = PlayerPrefs.GetInt("achievement" + i);
        // Assigned after the load loop, so a caller that reaches the static field has counters
        // already read from PlayerPrefs.
        achievementUnlock = FindObjectOfType<AchievementUnlock>();
	}
    
    /// <summary>
    /// Advances one counter only while the user is signed in and the counter is below its max. When
    /// signed out nothing changes, not even the saved value.
    /// </summary>
    public void SetProgress(int achievementIndex)
    {
        if (achievementProgress[achievementIndex] < achievementMax[achievementIndex] && Social.localUser.authenticated)
        {
            // Indices 10 to 16 move in steps of 50 and all others in steps of 1. With a max of
            // 1000 a counter at 980 jumps to 1030, which the report step caps at 100.
            if (achievementIndex >= 10 && achievementIndex <= 16)
                achievementProgress[achievementIndex] += 50;
            else
                achievementProgress[achievementIndex] += 1;
            // Saved before reporting, so the local value is kept whatever the platform answers.
            PlayerPrefs.SetInt("achievement" + achievementIndex, achievementProgress[achievementIndex]);
            AchievementReportProgress(achievementIndex);
        }
    }
    /// <summary>
    /// Adds p and saves it regardless of sign-in or max; only the report also requires the counter
    /// below max before the addition and a signed-in user, so the addition that reaches max reports
    /// 100.
    /// </summary>
    public void SetDistanceProgress(int achievementIndex,int p)
    {
		// A negative p lowers the counter, and the lowered value is saved the same way.
		achievementProgress [achievementIndex] += p;
		PlayerPrefs.SetInt("achievement" + achievementIndex, achievementProgress[achievementIndex]);
        // Example with max 100: counter 90 plus p 20 gives 110, and 110 - 20 = 90 is below 100, so
        // 100 is reported. The next call starts from 110, so it saves but sends nothing more.
        if (achievementProgress[achievementIndex] - p < achievementMax[achievementIndex] && Social.localUser.authenticated)
        {
            AchievementReportProgress(achievementIndex);
        }
    }
    /// <summary>
    /// Sends a percentage only; the callers check sign-in. An index with no case below, such as 42,
    /// falls through the switch and sends nothing.
    /// </summary>
    public void AchievementReportProgress(int achievementIndex)
    {
        // Casting to float before dividing makes 3 of 10 give 30 rather than the 0 that integer
        // division would give.
        float progress = (((float)achievementProgress[achievementIndex] / achievementMax[achievementIndex]) * 100);
        // Caps counters that overshoot, as a step of 50 or a large p can. It also covers a max of
        // 0, whose float division gives NaN or infinity.
        if (achievementProgress[achievementIndex] >= achievementMax[achievementIndex])
        {
            progress = 100;
        }
        // Each case pairs its index with one fixed ID string. The string must match the ID known
        // to the platform for the report to count.
        switch (achievementIndex)
        {
			case 0:
				// Social.ReportProgress takes a double, so the float widens implicitly. The
				// callback runs when the platform answers, after this method has returned.
				Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_0",progress, (bool success) => 
					{
						// Neither outcome changes any state here, so a report that fails is not
						// sent again and the saved counter stays as written.
						if(success)
						{
						}
					});
				break;
            // Indices 1 to 9 follow the same pattern. SetProgress grows their counters by 1 per
            // call.
            case 1:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_1", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 2:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_2", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 3:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_3", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 4:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_4", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 5:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_5", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 6:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_6", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 7:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_7", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 8:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_8", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 9:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_9", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            // Cases 10 through 16 are the indices that SetProgress advances by 50, so their
            // percentages move in larger jumps for a given max.
            case 10:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_10", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 11:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_11", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 12:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_12", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 13:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_13", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 14:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_14", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 15:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_15", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 16:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_16", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            // From index 17 on, SetProgress is back to steps of 1.
            case 17:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_17", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 18:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_18", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 19:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_19", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 20:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_20", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 21:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_21", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 22:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_22", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 23:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_23", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            // Indices reached only through SetDistanceProgress or AchievementReportProgress skip
            // the sign-in check unless the caller makes it.
            case 24:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_24", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 25:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_25", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 26:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_26", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 27:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_27", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 28:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_28", progress, (bool success) =>
                {
                    if (success)
                    {
                        
                    }
                });
                break;
            case 29:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_29", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 30:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_30", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 31:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_31", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 32:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_32", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 33:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_33", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 34:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_34", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 35:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_35", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 36:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_36", progress, (bool success) =>
                {
                    if (success)
                    {

                    }
                });
                break;
            case 37:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_37", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 38:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_38", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 39:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_39", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            case 40:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_40", progress, (bool success) =>
                {
                    if (success)
                    {
                    }
                });
                break;
            // Index 41 is the highest with a case. Both lists need at least 42 entries for it to
            // be reached without an out-of-range exception.
            case 41:
                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER_41", progress, (bool success) =>
                {
                    if (success)
                    {
						
                    }
                });
                break;
        }
    }
}

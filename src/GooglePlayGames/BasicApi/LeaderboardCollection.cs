/*
 * Leaderboard query enums whose explicit values start at 1, so a default zero value matches no
 * member.
 */
using System;

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        /// <summary>Indicates the public leaderboard collection.</summary>
        Public = 1,
        /// <summary>Indicates the social leaderboard collection.</summary>
        Social = 2
    }

    // This is a copy over from GmsCore, so that Unity projects don't need the source for GmsCore to compile.
    public enum LeaderboardStart
    {
        /// <summary>
        /// TopScores begins at the highest ranks; PlayerCentered begins around the local player.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    }

    public enum LeaderboardTimeSpan
    {
        /// <summary>Time Span for Daily Leaderboard.</summary>
        Daily = 1,
        /// <summary>Time Span for Weekly Leaderboard.</summary>
        Weekly = 2,
        /// <summary>Time Span for All Time Leaderboard.</summary>
        AllTime = 3
    }
}

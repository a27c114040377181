/*
 * Holds achievement identifiers as compile-time constants, copied into each caller at build time,
 * so changing one means rebuilding those callers.
 */
using GooglePlayGames.BasicApi;

public static class T34Resources {
    public const string achievement_skilled_tank_commander = "ACHIEVEMENT_ID_SKILLED_TANK_COMMANDER";
    public const string achievement_tactics = "ACHIEVEMENT_ID_TACTICS";
    public const string achievement_first_tank = "ACHIEVEMENT_ID_FIRST_TANK";
    public const string achievement_tank_commander = "ACHIEVEMENT_ID_TANK_COMMANDER";
    public const string achievement_burn_them = "ACHIEVEMENT_ID_BURN_THEM";
}

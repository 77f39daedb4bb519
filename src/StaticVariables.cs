/*
 * Holds game-wide state as public static fields, so any script can read or change the same score,
 * health, pause and progress values without holding a reference to an instance.
 */
using UnityEngine;
public class StaticVariables
{
    public static bool isHorseMoving = false;
    public static bool soundsEnabled = true;

    public static int mScore = 0;
    public static int mHealth = 100;

    public static float GamePlayTime = 0f;

    public static bool isHorseDead = false;

    public static int score_increment = 5;
    public static int health_decrement = 10;

    public static int TigerID = 1;

    public static int RaceID = 0;


    public static bool game_Pause = false;

    public static bool waterdone = false;
    public static bool waterdoneblocker = false;


    public static bool eatingdone = false;
    public static bool eatingdoneblocker = false;

    public static bool racedone = false;
    public static bool infinitedone = false;

    public static bool raceunlock = false;

    public static bool ourracedone = false;

    public static bool stopwalking = false;


    public static int[] quest = new int[5];

    public static int quest1 = 0;
    public static int quest2 = 0;
    public static int quest3 = 0;
    public static int quest4 = 0;


    public static bool isHorseAnimatingJumporRearUp;

    public static bool isStandAnimRunning;



    /// <summary>
    /// Restores movement, score, death, pause and animation flags and the score and health step
    /// sizes to their starting values; mHealth, GamePlayTime, the quest values and the done, unlock
    /// and blocker flags keep whatever they held, so a caller needing those cleared must set them
    /// itself.
    /// </summary>
    public static void reset()
    {
        isHorseMoving = false;
        mScore = 0;
        isHorseDead = false;
        score_increment = 5;
        health_decrement = 10;
        game_Pause = false;
        isHorseAnimatingJumporRearUp = false;
        isStandAnimRunning = false;

    }


}

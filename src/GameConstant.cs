/*
 * Holds static values shared across scenes: the selection screens write level_slct and car_slct,
 * and GamePlay reads them to build the chosen level with the chosen tractor.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour
{
    /// <summary>
    /// Level numbers start at 1: GamePlay subtracts 1 to index its level and spawn arrays, so level
    /// 1 uses index 0.
    /// </summary>
    public static int level_slct = 6;
    /// <summary>
    /// These per-level tables each hold ten entries, the same count as the level numbers 1 to 10
    /// that GamePlay branches on.
    /// </summary>
    public static float[] timer = {59,70,135,180,180,170,215,235,245,265};
    public static int[] cash_count = { 100,200,300,400,500,600,700,800,900,1000 };
    public static string[] obj_txt = { "Start the tractor and move towards the trolley and attach trolley within limited time ",
"Move the tractor to the farm and place the trolley in parking point,load wheat bags",
"Start the tractor trolley and move to the city tracks clear all the Check Points and reach to the destination",
"Start the tractor trolley,load cow and move to the city tracks clear all the Check Points and reach to the destination ",
"Start the tractor trolley,load goats and move to the city tracks clear all the Check Points and reach to the destination",
"Start the tractor trolley,load oil drums from city store and move to the offraod path clear all the Check Points and reach to the destination",
"Start the tractor trolley,load grass and move to the city tracks clear all the Check Points and reach to the destination",
"Start the tractor trolley,load harvester and move to the village , clear all the Check Points and reach to the destination",
"Start the tractor trolley,load stags and move to the city tracks clear all the Check Points and reach to the destination",
"Start the tractor trolley,load wooden crates and move to the city tracks clear all the Check Points and reach to the destination"
};
    public static int[] toatlring = { 3, 4, 6, 11, 11, 6, 10, 10, 11, 14 };
    /// <summary>
    /// Also indexes GamePlay.tracotr_obj. The car selection screen resets it to 0 on start, so the
    /// default 3 only applies before that screen has run.
    /// </summary>
    public static int car_slct = 3;
    public static bool evrmnt_bool = false;

    public static bool freemode;
    public static bool chelangemode=false;
    public static int ring_count;

    public static bool fade_bool;
    public static bool ring_bool;
}

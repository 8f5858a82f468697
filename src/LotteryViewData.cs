/*
 * Static tuning values for the lottery view, covering heights, speeds, an offset and a rate table,
 * all public and writable at runtime.
 */
using UnityEngine;

public class LotteryViewData
{
    public static float HEIGHT_ONE = 106;
    public static float HEIGHT_COLUME = 1378;
    public static float MAX_HEIGHT = 1548.4f; // 游戏界面上边界
    public static float MIN_HEIGHT = 276.4f; // 游戏界面下边界

    public static float TURN_HEIGHT = 1654.4f; // 返回底部时候的offset运动距离
    public static float MAX_SPEED = -1500;
    public static float MIN_SPEED = 100;
    public static float OFFSET = -42;

    /// <summary>
    /// Thirteen entries, in the order given.
    /// </summary>
    public static float[] ITEM_POS_RATE = new float[13] { 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 3, 4, 5 };
}

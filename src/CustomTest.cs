using Melranor;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自定义扩展，以后改变的东西都放再这里
/// </summary>
public static class CustomTest
{
    /// <summary>
    /// 添加当天的挑战获得金币
    /// </summary>
    public static int AddCountByTody()
    {
        // A per-date key marks the first call of the day, and that first call resets the shared
        // running count.
        int count = PlayerPrefs.GetInt(DateTime.Today.ToString());
        if (count == 0)
        {
            PlayerPrefs.SetInt(DateTime.Today.ToString(), 1);
            PlayerPrefs.SetInt("HeiBao", 0);
        }
        // Because the running count is reset only on a day's first call, it counts calls made on
        // the current day; the first call returns 1.
        PlayerPrefs.SetInt("HeiBao", PlayerPrefs.GetInt("HeiBao") + 1);
        count = PlayerPrefs.GetInt("HeiBao");
        Debug.LogWarning(count);
        return count;
    }
    /// <summary>
    /// 添加当天的挑战获得金币
    /// </summary>
    public static int AddCountByTodyGCHL()
    {
        // Same daily scheme as above, but on its own count key and its own date marker.
        int count = PlayerPrefs.GetInt(DateTime.Today.ToString() + "GCHL");
        if (count == 0)
        {
            PlayerPrefs.SetInt(DateTime.Today.ToString() + "GCHL", 1);
            PlayerPrefs.SetInt("GCHL", 0);
        }
        PlayerPrefs.SetInt("GCHL", PlayerPrefs.GetInt("GCHL") + 1);
        count = PlayerPrefs.GetInt("GCHL");
        Debug.LogWarning(count);
        return count;
    }
}

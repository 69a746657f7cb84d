/*
 * Keeps per-day use counters in PlayerPrefs, keyed by the current long date string, and says
 * whether one more use is allowed today under the shared MaxCount limit. Each read of
 * LoginEvryDayCounter or EvryDayReLifeCounter raises its counter, so reading one spends a use; the
 * relife counter uses the same date key with a "ReLife" suffix. The login counter also appends the
 * date to a slash-separated "AllDay" string, which ResetAll splits to reset every recorded day.
 * ResetToday and the TodayCount setter overwrite only today's login key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Melranor
{
    public static class Timer
    {
        /// <summary>
        /// Each read has a side effect: it records today in the "AllDay" list and spends one of
        /// today's uses; it returns false once MaxCount are used.
        /// </summary>
        public static bool LoginEvryDayCounter
        {
            get
            {
                Debug.LogError(PlayerPrefs.GetInt(DateTime.Now.ToLongDateString()));
                if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
                {
                    PlayerPrefs.SetString("AllDay", PlayerPrefs.GetString("AllDay") + '/' + DateTime.Now.ToLongDateString());
                }
                // With MaxCount 5, reads that find 0 to 4 raise the count and return true; the
                // sixth read finds 5 and returns false without changing it.
                if (PlayerPrefs.GetInt(DateTime.Now.ToLongDateString()) < MaxCount)
                {
                    PlayerPrefs.SetInt(DateTime.Now.ToLongDateString(), PlayerPrefs.GetInt(DateTime.Now.ToLongDateString()) + 1);
                    Debug.LogError("真");
                    return true;
                }
                else
                {
                    Debug.LogError("假");
                    return false;
                }
            }
        }

        public static bool EvryDayReLifeCounter
        {
            get
            {
                Debug.LogError(PlayerPrefs.GetInt(DateTime.Now.ToLongDateString() + "ReLife"));
                // The ReLife key is separate from the login key, so ResetToday and ResetAll leave
                // this counter unchanged.
                if (PlayerPrefs.GetInt(DateTime.Now.ToLongDateString() + "ReLife") < MaxCount)
                {
                    PlayerPrefs.SetInt(DateTime.Now.ToLongDateString() + "ReLife", PlayerPrefs.GetInt(DateTime.Now.ToLongDateString() + "ReLife") + 1);
                    Debug.LogError("真");
                    return true;
                }
                else
                {
                    Debug.LogError("假");
                    return false;
                }
            }
        }
        /// <summary>
        /// 重置玩家当天的计数器
        /// </summary>
        public static void ResetToday(int count=0){
            PlayerPrefs.SetInt(DateTime.Now.ToLongDateString(),count);
        }
        /// <summary>
        /// 重置玩家记录过天数的计数器
        /// </summary>
        public static void ResetAll(int count = 0)
        {
            string[] Temp = PlayerPrefs.GetString("AllDay").Split(new char[] { '/' });
            for (int i = 0; i < Temp.Length; i++)
            {
                PlayerPrefs.SetInt(Temp[i], count);
            }
        }
        /// <summary>
        /// Both counters share this limit, and changing it does not adjust counts already stored.
        /// </summary>
        public static int MaxCount=10;
        /// <summary>
        /// Reads and writes the login counter's key without spending a use.
        /// </summary>
        public static int TodayCount {
            get
            {
                return PlayerPrefs.GetInt(DateTime.Now.ToLongDateString());
            }
            set
            {
                 PlayerPrefs.SetInt(DateTime.Now.ToLongDateString(),value);
            }
        }
    }
}

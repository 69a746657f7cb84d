using UnityEngine;
using Melranor;
using UnityEngine.UI;

public class CustomTool : MonoBehaviour
{
    void Awake()
    {
        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        //修改计数次数
        Timer.MaxCount = 5;
        // Ten reads spend the day's uses: the first MaxCount (5) return true and the later reads
        // return false. The log shows the state before each SetActive.
        for (int i = 0; i < 10; i++)
        {
            Debug.Log(string.Format("第<color=yellow> {0} </color>次操作，UI：<color=red> {1} </color>",i,go.activeSelf?"显示":"隐藏"));
            go.SetActive(Timer.LoginEvryDayCounter);
        }
        // The counters are reset afterwards so this test does not use up the real daily allowance.
        Timer.ResetToday(0);
        Timer.ResetAll(0);
    }
}

/*
 * Runs three periodic tasks from Update against Time.time, at 10 ms, 100 ms and 1000 ms. The 10 ms
 * task services the debug console and the 1000 ms task refreshes resource_manager figures. Each
 * timer stores when its task last ran. A gap of at least twice the interval is logged as a skipped
 * cycle before the task runs. Start zeroes the timers and clears resource_manager's values.
 */
using UnityEngine;

public class sys_loop_routine : MonoBehaviour
{
    // 周期ルーチンタイマ記憶用
    static float last_time_10ms;
    static float last_time_100ms;
    static float last_time_1000ms;

    // Use this for initialization
    void Start()
    {
        // With zeroed timers, each task fires on the first Update where Time.time has reached its
        // interval.
        last_time_10ms = 0;
        last_time_100ms = 0;
        last_time_1000ms = 0;

        resource_manager.pwon_init();
    }

    // Update is called once per frame
    void Update()
    {
        exec_routine();
    }

    /// <summary>
    /// 周期ルーチン実行処理
    /// </summary>
    public static void exec_routine()
    {
        // 10ms 周期処理
        if (Time.time - last_time_10ms >= 0.010)
        {
            // 周期間隔を基に、処理の遅延を判定する
            // 処理間隔の2倍以上過ぎていれば、ログを出力する
            if (Time.time - last_time_10ms >= 0.020)
            {
                // E.g. last run at 1.000 s and now 1.025 s gives a gap of 0.025, which is at least
                // 0.020, so this logs and the task still runs once.
                Debug.Log("10ms周期処理がスキップされました");
            }

            DebugConsole.Debug_console_routine();

            // The timer is set to the current time, not advanced by the interval, so any lateness
            // is not carried into the next cycle.
            last_time_10ms = Time.time;
        }

        // 100ms 周期処理
        if (Time.time - last_time_100ms >= 0.100)
        {
            // 周期間隔を基に、処理の遅延を判定する
            // 処理間隔の2倍以上過ぎていれば、ログを出力する
            if (Time.time - last_time_100ms >= 0.200)
            {
                Debug.Log("100ms周期処理がスキップされました");
            }


            last_time_100ms = Time.time;
        }

        // 1000ms 周期処理
        if (Time.time - last_time_1000ms >= 1.000)
        {
            // 周期間隔を基に、処理の遅延を判定する
            // 処理間隔の2倍以上過ぎていれば、ログを出力する
            if (Time.time - last_time_1000ms >= 2.000)
            {
                Debug.Log("1000ms周期処理がスキップされました");
            }

            // Refreshes the figures the debug console displays, at most once per second.
            resource_manager.exec_routine();

            last_time_1000ms = Time.time;
        }
    }
}

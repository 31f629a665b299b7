/*
 * Holds static runtime figures for the debug console. pwon_init zeroes them. exec_routine, which
 * sys_loop_routine calls once a second, refreshes them from Time and the Unity Profiler.
 */
using UnityEngine;
using UnityEngine.Profiling;

public class resource_manager : MonoBehaviour
{
    public static float game_time;
    public static float fps;
    public static long mono_heap_size;
    public static long mono_user_size;
    public static long runtime_mem_size;
    public static long total_alloc_mem_size;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public static void pwon_init()
    {
        game_time = 0;
        fps = 0;
        mono_heap_size = 0;
        mono_user_size = 0;
        runtime_mem_size = 0;
        total_alloc_mem_size = 0;
    }

    /// <summary>
    /// 1000ms周期計算処理
    /// </summary>
    public static void exec_routine()
    {
        game_time = Time.realtimeSinceStartup;
        // Uses only the latest frame's duration, e.g. 0.02 s gives 50, so it is a snapshot, not an
        // average.
        fps = 1f / Time.deltaTime;
        mono_heap_size = Profiler.GetMonoHeapSizeLong();
        mono_user_size = Profiler.GetMonoUsedSizeLong();
        total_alloc_mem_size = Profiler.GetTotalAllocatedMemoryLong();
    }
}

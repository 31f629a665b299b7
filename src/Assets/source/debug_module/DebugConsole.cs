/*
 * Drives a developer overlay that only works when DEBUG_MODE is 1. Each Home press shows or hides
 * it. While it is shown, each call rewrites the resource figures and the first 20 active scene
 * names, and logs the input field's text when Enter is pressed. Start caches the UI components
 * from ConsoleText into static fields, so Debug_console_routine, which sys_loop_routine calls on
 * its 10 ms cycle, needs Start to have run first. All state is static, so the last instance's
 * Start sets what every caller uses.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DebugConsole : MonoBehaviour
{
    // 開発者向けのデバッグ情報画面表示用変数
    public GameObject[] ConsoleText;
    private static Text resource_info;
    private static Text scene_info;
    private static GameObject input_cons;
    private static Image panel;
    static TMP_InputField inputField; // テキスト入力フィールドの参照
    static string command;             // コマンドを格納する変数

    /// <summary>
    /// Copied once from the constant, and the routine does nothing unless it equals 1.
    /// </summary>
    static int debug_mode = Game_Define.DEBUG_MODE;
    static bool disp_console = false;

    // Use this for initialization
    void Start()
    {
        // Resets only the flag, so the elements keep whatever enabled state the scene gave them
        // until Home is pressed.
        disp_console = false;
        resource_info = ConsoleText[0].GetComponent<Text>();
        scene_info    = ConsoleText[1].GetComponent<Text>();
        input_cons = ConsoleText[2];
        inputField = ConsoleText[2].GetComponent<TMP_InputField>();
        panel = ConsoleText[3].GetComponent<Image>();
    }

    /// <summary>
    /// ソフトウェアデバッグ用のコンソールメニュー表示
    /// </summary>
    public static void Debug_console_routine()
    {
        if (debug_mode == 1)
        {
            // Runs before the display check, so a Home press in this same call takes effect at
            // once.
            Toggle_disp_mode();

            // コマンド画面表示ON
            if (disp_console)
            {
                ShowDebugConsole_resource();
                ShowDebugConsole_scene();

                Get_Command_by_Input();
            }
        }
    }

    /// <summary>
    /// 開発者向けのデバッグ情報画面表示
    /// </summary>
    static void ShowDebugConsole_resource()
    {
        // Byte counts are divided by 1000 with integer division, e.g. 2,048,500 bytes shows as
        // 2048.
        resource_info.text =        "\n ~■resourceData~~~~~~~~~~~~~~~" +
                                    "\n Playing Time -  " + resource_manager.game_time +
                                    "\n FPS -  " + resource_manager.fps +
                                    "\n mono_heap_size(KB) -  " + (resource_manager.mono_heap_size/1000) +
                                    "\n mono_user_size(KB) -  " + (resource_manager.mono_user_size/1000) +
                                    "\n runtime_mem_size(KB) -  " + (resource_manager.runtime_mem_size/1000) +
                                    "\n total_alloc_mem_size(KB) -  " + (resource_manager.total_alloc_mem_size/1000) +
                                    "\n version -  " + Game_Define.SOFT_VERSION +
                                    "\n~~~~~~~~~~~~~~~~~~~~~~~~~~~";
    }

    /// <summary>
    /// 開発者向けのデバッグ情報画面表示
    /// </summary>
    static void ShowDebugConsole_scene()
    {
        scene_info.text = "\n ~■scene_infoData~~~~~~~~~~~~~~~";
        // Lists slots 0 to 19 only, the same slots scene_loader fills, although the array holds
        // 50.
        for (int i = 0; i < 20; i++)
        {
            scene_info.text = scene_info.text +
                              "\n scene" + i + " - " + scene_loader.active_scene[i];
        }
        scene_info.text = scene_info.text + "\n~~~~~~~~~~~~~~~~~~~~~~~~~~~";
    }

    // Enterキーを押したときにコマンドを取得する処理
    static void Get_Command_by_Input()
    {
        if (Input.GetKeyDown(KeyCode.Return) && disp_console)
        {
            // Reads the field only in the frame Return goes down, and command keeps only the
            // latest entry.
            command = inputField.text;
            Debug.Log("コマンド：" + command);
        }
    }

    static void Toggle_disp_mode()
    {
        // Each press flips all four elements together with the flag, so the flag always matches
        // what is shown.
        if (Input.GetKeyDown(KeyCode.Home))
        {
            // OFF→ON
            if (!disp_console)
            {
                resource_info.enabled = true;
                scene_info.enabled = true;
                panel.enabled = true;
                input_cons.SetActive(true);

                disp_console = true;
            }
            // ON→OFF
            else
            {
                resource_info.enabled = false;
                scene_info.enabled = false;
                panel.enabled = false;
                input_cons.SetActive(false);

                disp_console = false;
            }
        }
    }

}

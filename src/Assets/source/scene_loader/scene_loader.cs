/*
 * Keeps a master list of scene tables and loads one on request. A load replaces every open scene
 * with sys_main, adds Debug_console, then adds each scene named in the chosen table and records
 * its name in active_scene. The debug console reads active_scene. pwon_init fills its first 20
 * slots with the marker "NOP", so they hold a string rather than null before any load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// 構造体・・・処理内容とは関係ないデータが入る
public struct Scene_table
{
    public int No;              // テーブルの通し番号
    public string SceneName;    // シーン名
}

/// <summary>
/// 各シーンでロードするスクリプトをテーブルで一元管理し、ロードする
/// </summary>
public class scene_loader : MonoBehaviour
{
    public static string[] active_scene = new string[50];   // 現在起動中のシーンのリスト

    // モジュールロードの定義コード（ここに記載したスクリプトがロードされます）
    // Scene_tableデータ数量(MAX:50)
    // ※ UnityEngine.SceneManagement.SceneManager.LoadScene()で2GBを超える場合にoutof Memoryエラー終了となる問題あり
    //       ⇒ シーン移動のタイミングでくぎったら、もしくは使用不要と思われるローテで解放できれば・・。
    static Scene_table[] Scene_table_000 =
    {    // デバッグ用シーン
         new Scene_table { No = 0, SceneName = "intro_menu" }
    };

    /// <summary>
    /// The TableNum passed to active_scene_table indexes this array, which currently holds one
    /// table.
    /// </summary>
    static Scene_table[][] Scene_table_Master =
    {
        Scene_table_000
    };

    // 作成したテーブル数量の取得
    public static int Scene_table_Master_Num = Scene_table_Master.Length;

    /// <summary>
    /// (UnityEngine用)実行のみで初期化が必要な処理や変数を初期化
    /// </summary>
    public static void pwon_init()
    {
        // 起動中シーンを管理する配列の初期化
        for (int i = 0; i < 20; i++)
        {
            active_scene[i] = "NOP";
        }
    }

    /// <summary>
    /// 指定したマスタのテーブルに従いスクリプトシーンをActiveにする（スクリプトシーンのロードを行う）
    /// </summary>
    /// <param name="TableNum"></param>
    public static void active_scene_table(int TableNum)
    {
        // 定義していないテーブル番号の場合は、動きたくない
        if (TableNum >= Scene_table_Master_Num)
            return;

        string LoadSceneName;

        // 起動中シーンを初期化
        for (int i = 0; i < 20; i++)
        {
            // Clearing first means slots the loop below does not reach keep "NOP".
            active_scene[i] = "NOP";
        }

        // アクティブシーンのロード
        SceneManager.LoadScene("sys_main");
        // The non-additive load above unloads every open scene, and each additive load after it
        // stacks another scene on top of sys_main.
        SceneManager.LoadScene("Debug_console", LoadSceneMode.Additive);
        for (int j = 0; j < Scene_table_Master[TableNum].Length; j++)
        {
            LoadSceneName = Scene_table_Master[TableNum][j].SceneName;
            SceneManager.LoadScene(LoadSceneName, LoadSceneMode.Additive);
            Debug.Log(LoadSceneName + " シーンロード完了");
            // 起動中シーンを管理する配列に変数に格納
            if (j < 20)
            {
                // Only the first 20 names are recorded. Later scenes still load but are not
                // listed.
                active_scene[j] = LoadSceneName;
            }
        }
    }
}

using UnityEngine;
public class sys_powerup : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Windowed 1024×576 matches index 0 of Game_Common.reresolution.
        Debug.Log("ゲーム起動開始");

        // 解像度の設定
        Screen.SetResolution(1024, 576, false);

        // シーンローダー管理初期化
        scene_loader.pwon_init();

        Debug.Log("ゲーム起動完了");
    }
}

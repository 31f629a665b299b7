/// <summary>
/// Holds the resolution index that setting_menu stores and reads back.
/// </summary>
public static class Game_Common
{
    // 解像度の設定
    // [0] 1024×576
    // [1] 1920×1080
    public static int reresolution = 0;
}

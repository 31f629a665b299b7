/// <summary>
/// Holds constants for the version text and the debug switch.
/// </summary>
public static class Game_Define
{

    // ソフトウェアバージョン情報
    public const string SOFT_VERSION = "Ver0.00001.A - 2024/2/5";

    // デバッグモードOFF：0 ON：1
    public const int DEBUG_MODE = 1;

}

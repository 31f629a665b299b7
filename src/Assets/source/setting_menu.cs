/*
 * Shows or hides a settings canvas and applies a resolution chosen from a dropdown. The choice is
 * stored in Game_Common.reresolution, so the dropdown shows it again the next time the menu
 * starts. Toggle_setting_menu is static and uses the canvas cached by Start, so Start must run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class setting_menu : MonoBehaviour
{
    public GameObject[] GameObject;
    public static Canvas setting_screen;
    public static TMP_Dropdown res;

    // Use this for initialization
    void Start()
    {
        res = GameObject[0].GetComponent<TMP_Dropdown>();
        setting_screen = GameObject[1].GetComponent<Canvas>();

        // 前回適用した解像度の表示を設定
        res.value = Game_Common.reresolution;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Onclick_exit()
    {
        setting_screen.enabled = false;
    }

    public static void Toggle_setting_menu()
    {
        setting_screen.enabled = true;
    }

    public void Onset_res()
    {
        Debug.Log(res.value);
        // 解像度の設定
        // [0] 1024×576
        // [1] 1920×1080
        switch (res.value)
        {
            case 0:
                Screen.SetResolution(1024, 576, false);
                break;
            case 1:
                Screen.SetResolution(1920, 1080, false);
                break;
        }
        // Stored even when no case matched, e.g. a third dropdown entry would be kept without
        // changing the screen.
        Game_Common.reresolution = res.value;
    }
}

/*
 * Shows the version text on start and wires the menu buttons to load scene table 0, open the
 * settings canvas, or quit the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class intro_menu : MonoBehaviour
{
    public GameObject[] GameObject;
    static Text versionText;

    // Use this for initialization
    void Start()
    {
        // Element [0] must carry a Text component.
        versionText = GameObject[0].GetComponent<Text>();

        versionText.text = "version：" + Game_Define.SOFT_VERSION;
    }

    public void Onclick_NewGame()
    {
        scene_loader.active_scene_table(0);
    }

    public void Onclick_setting()
    {
        setting_menu.Toggle_setting_menu();
    }

    public void Onclick_Exit()
    {
        Application.Quit();
    }
}

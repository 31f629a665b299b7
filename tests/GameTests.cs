/*
 * Drives the game through Player as typed lines would, with Boot, Line and Frame, then checks the
 * loaded scenes, Screen, the scripts' static fields and what reached the console. The constructor
 * points Console output at a fresh writer for each test, so log holds only that test's Debug.Log
 * and Player output. Each test starts with Boot, whose Single load drops the scenes an earlier
 * test left.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// the scripts keep static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each part of the game as the example runs it: its scenes, frames and typed lines
public class GameTests
{
    readonly StringWriter log = new();
    /// <summary>
    /// The scenes loaded by scene table 0, in load order.
    /// </summary>
    static readonly string[] table0 = { "sys_main", "Debug_console", "intro_menu" };

    public GameTests() => Console.SetOut(log);

    static string[] Scenes() => SceneManager.loaded.Select(s => s.name).ToArray();

    /// <summary>
    /// First object of that name in any loaded scene; First throws if there is none, and
    /// GetComponent gives null if it has no T.
    /// </summary>
    static T Find<T>(string name) => SceneManager.loaded.SelectMany(s => s.objects).First(o => o.name == name).GetComponent<T>();

    [Fact]
    public void Release_start_boots_then_loads_scene_table_0_when_the_movie_ends()
    {
        // Set away from the boot values so the asserts below show Boot itself wrote them.
        Screen.SetResolution(0, 0, true);
        scene_loader.active_scene[0] = null;
        Player.Boot(false);
        Assert.Equal("ゲーム起動開始\nゲーム起動完了\n", log.ToString().ReplaceLineEndings("\n"));
        Assert.Equal((1024, 576, false), (Screen.width, Screen.height, Screen.fullScreen));
        Assert.Equal("NOP", scene_loader.active_scene[0]);

        // The boot clip is 3 seconds: after about 2 only boot is loaded, after about 4 the table
        // has replaced it.
        Player.Line("wait 2");
        Assert.Equal(new[] { "boot" }, Scenes());
        Player.Line("wait 2");
        Assert.Equal(table0, Scenes());
        Assert.Contains("intro_menu シーンロード完了", log.ToString());
    }

    [Fact]
    public void Debug_start_loads_scene_table_0_at_once()
    {
        Player.Boot(true);
        Assert.Equal(table0, Scenes());
    }

    [Fact]
    public void Periodic_routine_refreshes_the_figures_each_second_and_logs_a_late_cycle()
    {
        Player.Boot(true);
        Player.Line("wait 1");
        // Resets the figures and empties the log so only the next second is checked.
        resource_manager.pwon_init();
        log.GetStringBuilder().Clear();
        Player.Line("wait 1.1");
        Assert.Equal(60, resource_manager.fps, 0.01);
        Assert.True(resource_manager.mono_heap_size > 0 && resource_manager.mono_user_size > 0 && resource_manager.total_alloc_mem_size > 0);
        Assert.DoesNotContain("スキップ", log.ToString());

        // Moves time 50 ms outside any frame before a normal Frame, so the routine sees a gap far
        // past one Step.
        Time.Step(0.05f);
        Player.Frame();
        Assert.Contains("10ms周期処理がスキップされました", log.ToString());
    }

    [Fact]
    public void Debug_console_shows_on_Home_and_logs_commands_only_while_shown()
    {
        Player.Boot(true);
        // Return before the console is shown logs no command.
        Player.Line("Return");
        Assert.DoesNotContain("コマンド：", log.ToString());

        Player.Line("Home");
        Player.Line("type hello");
        Assert.True(Find<Text>("resource").enabled && Find<Text>("scene").enabled && Find<Image>("panel").enabled);
        Assert.Contains("version -  Ver0.00001.A - 2024/2/5", Find<Text>("resource").text);
        Assert.Contains("scene0 - intro_menu\n scene1 - NOP", Find<Text>("scene").text);
        Player.Line("Return");
        Assert.Contains("コマンド：hello", log.ToString());

        // A second Home hides the console again.
        Player.Line("Home");
        Assert.False(Find<Text>("resource").enabled || Find<Text>("scene").enabled || Find<Image>("panel").enabled);
        Assert.False(Find<TMP_InputField>("command line").gameObject.activeSelf);
    }

    [Fact]
    public void Intro_menu_shows_the_version_and_its_buttons_work()
    {
        Player.Boot(true);
        Assert.Equal("version：Ver0.00001.A - 2024/2/5", Find<Text>("version").text);
        Player.Line("click Onclick_setting");
        Assert.True(Find<Canvas>("setting screen").enabled);
        Player.Line("click Onclick_NewGame");
        // Occurrences of the load message are the pieces from Split minus one, so 2 means
        // intro_menu was loaded again.
        Assert.Equal(2, log.ToString().Split("intro_menu シーンロード完了").Length - 1);
        Assert.False(Find<Canvas>("setting screen").enabled);
        // Onclick_Exit reaches Application.Quit, whose quitting handler sets quit.
        Player.Line("click Onclick_Exit");
        Assert.True(Player.quit);
    }

    [Fact]
    public void Setting_menu_sets_and_keeps_the_picked_resolution_and_closes()
    {
        Player.Boot(true);
        Player.Line("click Onclick_setting");
        // The dropdown's new value and Onset_res together give 1920x1080, print 1 on its own line
        // and store it.
        Player.Line("select 1");
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        Assert.Contains("\n1\n", log.ToString().ReplaceLineEndings("\n"));
        Assert.Equal(1, Game_Common.reresolution);
        // After the reload the dropdown found still holds 1.
        Player.Line("click Onclick_NewGame");
        Assert.Equal(1, Find<TMP_Dropdown>("resolution").value);

        Player.Line("select 0");
        Assert.Equal((1024, 576), (Screen.width, Screen.height));
        Player.Line("click Onclick_setting");
        Player.Line("click Onclick_exit");
        Assert.False(Find<Canvas>("setting screen").enabled);
    }

    [Fact]
    public void Scene_loader_lists_a_defined_table_and_ignores_an_undefined_one()
    {
        Player.Boot(true);
        scene_loader.pwon_init();
        scene_loader.active_scene_table(0);
        Assert.Equal(new[] { "intro_menu", "NOP", "NOP" }, scene_loader.active_scene[..3]);

        var objects = SceneManager.loaded.SelectMany(s => s.objects).ToList();
        // For this table number neither active_scene[0] nor the loaded objects change.
        scene_loader.active_scene_table(scene_loader.Scene_table_Master_Num);
        Assert.Equal("intro_menu", scene_loader.active_scene[0]);
        Assert.Equal(objects, SceneManager.loaded.SelectMany(s => s.objects));
    }
}

using UnityEngine.SceneManagement;
using Xunit;

// the scripts keep static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void Scene_loader_lists_a_defined_table_and_ignores_an_undefined_one()
    {
        scene_loader.pwon_init();
        scene_loader.active_scene_table(0);
        Assert.Equal(new[] { "intro_menu", "NOP", "NOP" }, scene_loader.active_scene[..3]);

        var scenes = SceneManager.loaded.Select(s => s.name).ToList();
        scene_loader.active_scene_table(scene_loader.Scene_table_Master_Num);
        Assert.Equal("intro_menu", scene_loader.active_scene[0]);
        Assert.Equal(scenes, SceneManager.loaded.Select(s => s.name));
    }
}

// The start: plays the host's part that Unity plays. It builds the menu and level 1 scenes
// (Scenes.cs), loads the menu, then plays as a player would, one printed line a step.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Reads activeSelf, the panel's own flag, so a panel under a hidden parent still prints as
    /// shown.
    /// </summary>
    static string Shown(GameObject panel) => panel.activeSelf ? "shown" : "hidden";

    /// <summary>
    /// Each line starts with the active scene's build index and Time.time, two decimals in a field
    /// five wide, e.g. [scene 2,  1.40 s].
    /// </summary>
    static void Say(string step, string what) =>
        Console.WriteLine($"[scene {SceneManager.GetActiveScene().buildIndex}, {Time.time,5:0.00} s] {step}: {what}");

    static void Main()
    {
        // Registers builders for build indices 2 and 3 before the first LoadScene asks for one.
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Menu);
        // Steps once after the load, before MenuManager.instance and its panels are read.
        Host.Step();
        MenuManager menu = MenuManager.instance;
        Say("menu loaded", $"main menu {Shown(menu.mm)}, rikas '{menu.rikacount.text}'");
        Host.Run(1.4f);
        Say("waited 1.4 s", $"main menu {Shown(menu.mm)}");
        menu.Play();
        Say("tapped Play", $"level panel {Shown(menu.levels)}, main menu {Shown(menu.mm)}");
        menu.lvl1();
        Say("chose level 1", $"loading bar {Shown(menu.loadingBar)}");
        // Choosing level 1 starts the load. Run(5f) lets it progress, then the loop steps frame by
        // frame, printing the slider, until build index 3 is active.
        Host.Run(5f);
        while (SceneManager.GetActiveScene().buildIndex != Scenes.Level1)
        {
            Say("loading", $"slider {menu.slider.value:0.00}");
            Host.Step();
        }

        level2 level = level2.instance;
        Host.Step();
        Say("level 1 loaded", $"bombs {Bombs()}, rikas '{level.rikaC.text}'");
        // 1.6 s is just past the 1.5 s bombStartDelay that Scenes.MakeLevel1 sets, so the first
        // bomb should be down.
        Host.Run(1.6f);
        Say("bomb dropped", $"bombs {Bombs()}, countdown {level2.countdown:0.00}, timer '{level.timerText().text}'");
        // Takes the first fridge_touch found. Its Animator's Isfridge bool shows whether the tap
        // opened the fridge.
        Animator fridge = ((fridge_touch)UnityEngine.Object.FindObjectsOfType(typeof(fridge_touch))[0]).anim;
        // Queues a touch at screen point (0, 0), and the short Run lets the scripts see it begin.
        Host.Tap(0, 0);
        Host.Run(0.05f);
        Say("tapped the fridge", $"fridge open {fridge.GetBool("Isfridge")}");
        GameObject bomb = GameObject.FindGameObjectsWithTag("Bomb1")[0];
        bomb.transform.position = sucessIndicator.instance.transform.position;
        sucessIndicator.instance.gameObject.SendMessage("OnTriggerEnter", bomb.GetComponent<Collider>());
        Host.Run(0.05f);
        Say("bomb in the safe spot", $"won {Shown(level.won)}, countdown {level2.countdown:0.00}");
        level.WINRetry();
        Host.Run(0.1f);
        Say("retried from the win screen", $"won {Shown(level.won)}, bombs {Bombs()}, countdown {level2.countdown:0.00}");
        // Four 5 s waits cover the 20 s delay that Scenes.MakeLevel1 gives level 1. Math.Max
        // prints a countdown below 0 as 0.00.
        for (int i = 0; i < 4; i++)
        {
            Host.Run(5f);
            Say("waiting", $"countdown {Math.Max(0, level2.countdown):0.00}, timer '{level.timerText().text}', bombs {Bombs()}");
        }
        // The extra half second takes the countdown past 0, where blast.Update calls ExplodeBomb
        // if bomb1sucess is false.
        Host.Run(0.5f);
        Say("countdown ran out", $"exploded {blast.hasExploded}, game over {Shown(level.Gover)}");
        Host.Run(1f);
        Say("1 s later", $"game over {Shown(level.Gover)}");
        // Mainmenu returns to mainmenuScene, build index 2 in Scenes, and the loop steps until
        // that scene is active.
        level.Mainmenu();
        while (SceneManager.GetActiveScene().buildIndex != Scenes.Menu)
        {
            Say("loading", $"slider {level.slider.value:0.00}");
            Host.Step();
        }
        Host.Run(1.4f);
        Say("back in the menu", $"main menu {Shown(MenuManager.instance.mm)}, rikas '{MenuManager.instance.rikacount.text}'");
    }

    /// <summary>
    /// Counts objects tagged Bomb1, the tag every Scenes.Bomb prefab carries.
    /// </summary>
    static int Bombs() => GameObject.FindGameObjectsWithTag("Bomb1").Length;

    /// <summary>
    /// An extension method that reaches the Text of the timer component on the level's timert
    /// object.
    /// </summary>
    static UnityEngine.UI.Text timerText(this level2 level) => level.timert.GetComponent<timer>().timerText;
}

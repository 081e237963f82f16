/*
 * Builds house props in the test host and checks how taps open them, how timers or a second tap
 * close them and how a house explosion stops their animators. House.Make sets up each prop on an
 * inactive object, fills its public fields by name and then activates it. House.Tap taps and steps
 * one frame, and House.Bomb gives the pusher tests a tagged physics body.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The host's part for the house: the main camera, tagged props and bombs.</summary>
static class House
{
    /// <summary>Script t on an object tagged tag with its collider and animator at (x, 0, 0).</summary>
    public static MonoBehaviour Make(Type t, string tag = "Untagged", float x = 0, params (string, object)[] values)
    {
        // Created only when no main camera exists, so props made in one test share it.
        if (!Camera.main) new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject go = new GameObject(t.Name) { tag = tag };
        // Components added to an inactive object wait for activation to wake, so everything set
        // below is in place before Awake and Start.
        go.SetActive(false);
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<BoxCollider>();
        MonoBehaviour c = (MonoBehaviour)go.AddComponent(t);
        t.GetField("anim")?.SetValue(c, go.AddComponent<Animator>());
        // Names a type lacks are skipped by ?., so one list such as propName and animName serves
        // every prop type.
        foreach ((string field, object value) in values) t.GetField(field)?.SetValue(c, value);
        Host.Fill(c);
        // Tests read the animator through GetComponent, so one is added even when the type has no
        // anim field.
        if (c.GetComponent<Animator>() == null) go.AddComponent<Animator>();
        go.SetActive(true);
        return c;
    }

    /// <summary>A plain collider tagged tag at (x, 0, 0).</summary>
    public static void Collider(string tag, float x) =>
        new GameObject(tag) { tag = tag }.AddComponent<BoxCollider>().transform.position = new Vector3(x, 0, 0);

    public static GameObject Bomb(string tag = "Bomb1")
    {
        GameObject bomb = new GameObject("bomb") { tag = tag };
        bomb.AddComponent<Rigidbody>();
        bomb.AddComponent<BoxCollider>();
        return bomb;
    }

    /// <summary>A tap at (x, 0): the frame where it begins.</summary>
    public static void Tap(float x)
    {
        Host.Tap(x, 0);
        Host.Step();
    }
}

public class PropTests : GameTest
{
    // timer: seconds after which the prop closes itself (0: never); toggles: a second tap closes it.
    [Theory]
    [InlineData(typeof(fridge_touch), "Fridge", "Isfridge", 2f, true)]
    [InlineData(typeof(stove_touch), "stove", "Isfridge", 3f, true)]
    [InlineData(typeof(light_touch), "light", "Ischair", 3f, true)]
    [InlineData(typeof(light_touch2), "slope", "light", 3f, true)]
    [InlineData(typeof(lamp_touch), "lamp", "Islamp", 0f, true)]
    [InlineData(typeof(lamp2), "Table", "Islamp", 0.02f, false)]
    [InlineData(typeof(lamp3), "lamp", "Islamp", 1.5f, true)]
    [InlineData(typeof(lamp4), "lamp2", "Islamp", 3f, true)]
    [InlineData(typeof(lamp5), "lamp5", "Islamp", 3f, true)]
    [InlineData(typeof(lampT), "lamp2", "Islamp", 0.01f, false)]
    [InlineData(typeof(lamp_touch2), "Lamp", "Islamp", 0.01f, false)]
    [InlineData(typeof(table3), "Table", "Ismini", 3f, true)]
    [InlineData(typeof(table4), "Table", "Istable", 1f, false)]
    [InlineData(typeof(table5), "Drawer", "Ismini", 3f, true)]
    [InlineData(typeof(table6), "Table", "Ismini", 3f, true)]
    [InlineData(typeof(tableNew_touch), "Chair", "tablebaba", 3f, true)]
    [InlineData(typeof(tablesir), "Bench", "Ismini", 3f, true)]
    [InlineData(typeof(lvl8table), "table2", "IstableR", 3f, true)]
    [InlineData(typeof(wardrobe_touch), "wardrobeDoors", "Isward", 3f, true)]
    [InlineData(typeof(tvstand_touch), "tvstand", "Istv", 0f, true)]
    [InlineData(typeof(touchDetect), "Player", "IsHidden", 3f, true)]
    [InlineData(typeof(PropTOuch), "chair", "Ischair", 0f, true)]
    [InlineData(typeof(propTouchAnim), "sofa", "Isopen", 0f, true)]
    public void TapOnItsTagOpensPropUntilSecondTapOrTimer(Type type, string tag, string flag, float timer, bool toggles)
    {
        // For fridge_touch with timer 2 the prop is open 1.95 s after the last tap and closed by
        // 2.05 s; a timer of 0 means it is still open after that wait, and timers under 0.05 skip
        // the still-open check.
        MonoBehaviour prop = House.Make(type, tag, 0, ("propName", tag), ("animName", flag));
        House.Collider("Other", 3);
        Animator anim = prop.GetComponent<Animator>();
        AudioSource au = type.GetField("au")?.GetValue(prop) as AudioSource;
        // The audio source starts disabled so the test can see the opening tap enable it.
        if (au != null) au.enabled = false;
        Host.Step();

        // A tap on another collider at x 3 must leave the prop shut.
        House.Tap(3);
        Host.Run(0.1f);
        Assert.False(anim.GetBool(flag));
        House.Tap(0);
        Assert.True(anim.GetBool(flag));
        Assert.True(au == null || au.enabled);
        // Props marked as toggling close on a second tap and reopen on a third.
        if (toggles)
        {
            Host.Run(0.1f);
            House.Tap(0);
            Assert.False(anim.GetBool(flag));
            Host.Run(0.1f);
            House.Tap(0);
            Assert.True(anim.GetBool(flag));
        }
        Host.Run(timer - 0.05f);
        if (timer > 0.05f) Assert.True(anim.GetBool(flag));
        Host.Run(0.1f);
        Assert.Equal(timer == 0, anim.GetBool(flag));
        // A static forcep field, where the type has one, must not be left true once the timer has
        // run.
        if (timer > 0) Assert.NotEqual(true, type.GetField("forcep")?.GetValue(null));

        // These six leave their animator running when the house explodes.
        if (Array.IndexOf(new[] { typeof(fridge_touch), typeof(light_touch), typeof(light_touch2), typeof(lamp_touch), typeof(lamp2), typeof(touchDetect) }, type) >= 0) return;
        // Raising blast.hasHouseExploded stops the animator within a frame; lowering it starts it
        // again.
        blast.hasHouseExploded = true;
        Host.Step();
        Assert.False(anim.enabled);
        blast.hasHouseExploded = false;
        Host.Step();
        Assert.True(anim.enabled);
    }

    [Theory]
    [InlineData(typeof(PropTOuch), "Ischair")]
    [InlineData(typeof(propTouchAnim), "Isopen")]
    public void OpeningOnePropLeavesAnotherToOpenOnItsFirstTap(Type type, string flag)
    {
        MonoBehaviour chair = House.Make(type, "chair", 0, ("propName", "chair"), ("animName", flag));
        MonoBehaviour sofa = House.Make(type, "sofa", 3, ("propName", "sofa"), ("animName", flag));
        Host.Step();
        // Opening the chair must not make the sofa need an extra tap before it opens.
        House.Tap(0);
        Host.Run(0.1f);
        House.Tap(3);
        Assert.True(chair.GetComponent<Animator>().GetBool(flag) && sofa.GetComponent<Animator>().GetBool(flag));
    }
}

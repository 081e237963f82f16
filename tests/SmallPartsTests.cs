/*
 * Exercises small standalone components, one behaviour per test: LB's splash timing and scene
 * loading, destroyMe's timed removal, IconPreview's child images, particleColorChanger's
 * gradients, Gizmo's wire sphere, the marker components whose flags turn on at the first frame,
 * and testAnim's delayed stand-up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SmallPartsTests : GameTest
{
    /// <summary>
    /// Build index of the active scene, used to tell when LB has switched to the scene it loads.
    /// </summary>
    static int Active() => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void SplashShowsBarAfterFourSecondsThenLoadsItsScene()
    {
        LB lb = Host.Spawn<LB>("LB", l => l.sceneIndex = 3);
        // The bar stays hidden at 3.9 seconds and shows by 4.1, so the splash waits about four
        // seconds before starting.
        Host.Run(3.9f);
        Assert.False(lb.loadingBar.activeSelf);
        Host.Run(0.2f);
        Assert.True(lb.loadingBar.activeSelf);
        // Scene 3 is not yet active at 4.9 seconds but is by 5.2, about a second after the bar
        // appears, and the slider has reached 1 by then.
        Host.Run(0.8f);
        Assert.NotEqual(3, Active());
        Host.Run(0.3f);
        Assert.Equal(3, Active());
        Assert.Equal(1f, lb.slider.value);
    }

    [Theory]
    [InlineData(0f)]
    [InlineData(4.5f)] // while the automatic load waits to begin
    public void LbarLoadsTheSceneItIsGiven(float after)
    {
        LB lb = Host.Spawn<LB>("LB", l => l.sceneIndex = 1);
        // Whether Lbar is called at once or during the automatic wait, the bar shows immediately
        // and scene 2 is loaded instead of the configured sceneIndex 1.
        Host.Run(after);
        lb.Lbar(2);
        Assert.True(lb.loadingBar.activeSelf);
        Host.Run(1.2f);
        Assert.Equal(2, Active());
    }

    [Fact]
    public void DestroyMeGoesAfterDeathtimer()
    {
        destroyMe d = Host.Spawn<destroyMe>("spark", x => x.deathtimer = 2f);
        Host.Run(1.9f);
        // Assert.True on a GameObject relies on Unity's implicit bool conversion, which turns
        // false once the object is destroyed.
        Assert.True(d.gameObject);
        Host.Run(0.2f);
        Assert.False(d.gameObject);
    }

    [Fact]
    public void IconPreviewMakesOneNamedImageChildPerSprite()
    {
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
        IconPreview p = Host.Spawn<IconPreview>("preview", x => x.icons = sprites);
        // Every Image in the scene is collected, so these checks also prove that IconPreview made
        // no other images.
        Image[] images = Object.FindObjectsOfType(typeof(Image)).Cast<Image>().ToArray();
        Assert.All(images, i => Assert.Equal(p.transform, i.transform.parent));
        // Names and sprites are compared as ordered sequences, so the images must come back in the
        // same index order as the sprites.
        Assert.Equal(new[] { "icon0", "icon1", "icon2" }, images.Select(i => i.gameObject.name));
        Assert.Equal(sprites, images.Select(i => i.sprite));
    }

    [Fact]
    public void ParticleColorChangerAppliesEachGradientEveryFrame()
    {
        ParticleSystem[] ps = Enumerable.Range(0, 3).Select(i => new GameObject("ps" + i).AddComponent<ParticleSystem>()).ToArray();
        Gradient fire = new Gradient(), ice = new Gradient();
        Host.Spawn<particleColorChanger>("colors", c => c.colorChangeList = new[] {
            new particleColorChanger.colorChange { colored_ParticleSystem = new[] { ps[0], ps[1] }, customer_Gradient = fire },
            new particleColorChanger.colorChange { colored_ParticleSystem = new[] { ps[2] }, customer_Gradient = ice } });
        Host.Step();
        Assert.Equal(new[] { fire, fire, ice }, ps.Select(p => p.lifetimeColor));
        // Overwriting ps[0]'s gradient and stepping one frame shows that the changer reassigns its
        // gradients every frame, not only once.
        ps[0].lifetimeColor = ice;
        Host.Step();
        Assert.Same(fire, ps[0].lifetimeColor);
    }

    [Fact]
    public void GizmoDrawsWireSphereOfItsSizeAndColorAtTheObject()
    {
        Color red = new Color(1, 0, 0);
        Gizmo g = Host.Spawn<Gizmo>("point", x => { x.gizmoSize = 2f; x.gizmoColor = red; x.transform.position = new Vector3(1, 2, 3); });
        // The gizmo callback is sent directly, and the single recorded sphere is compared as a
        // center, radius and color tuple.
        g.gameObject.SendMessage("OnDrawGizmos", null);
        Assert.Equal((new Vector3(1, 2, 3), 2f, red), Assert.Single(Gizmos.wireSpheres));
    }

    [Fact]
    public void MarkersSetTheirFlagsAtStartAndTestAnimStandsUpAfterFiveSeconds()
    {
        thisIsmainM main = Host.Spawn<thisIsmainM>("main");
        ahcvmntTripleTrble triple = Host.Spawn<ahcvmntTripleTrble>("lvl13");
        testAnim anim = Host.Spawn<testAnim>("anim");
        Host.Spawn<thisIsDhouse>("d"); Host.Spawn<thisIsGarage>("g"); Host.Spawn<thisIsMM>("mm");
        Host.Spawn<thisIslvl7>("l7"); Host.Spawn<thisIslvl3>("l3");
        Assert.Same(main, thisIsmainM.instance);
        // The instance is registered at spawn, but the flags are still false until the first Step,
        // so they are set on the first frame.
        Assert.False(main.mainmenu || thisIsDhouse.itsLvlDhouse || thisIsMM.thisIsmainmenu);
        Host.Step();
        Assert.True(main.mainmenu && triple.thisIslvl13 && thisIsDhouse.itsLvlDhouse && thisIsGarage.IsGarage
            && thisIsMM.thisIsmainmenu && thisIslvl7.itsLvl7 && thisIslvl3.lvl3);
        // The animator's standup bool flips between 4.95 and 5.05 seconds after the first frame.
        Host.Run(4.95f);
        Assert.False(anim.animk.GetBool("standup"));
        Host.Run(0.1f);
        Assert.True(anim.animk.GetBool("standup"));
    }
}

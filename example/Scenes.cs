// The host's part of two scenes: the objects the menu scene (build index 2) and level 1's scene
// (build index 3) would hold, with the fields a scene sets. Other references are filled by
// Host.Spawn with plain new objects.
using UnityEngine;

public static class Scenes
{
    public const int Menu = 2, Level1 = 3;

    public static void Register()
    {
        Host.RegisterScene(Menu, () => MakeMenu());
        Host.RegisterScene(Level1, () => MakeLevel1());
    }

    public static MenuManager MakeMenu()
    {
        Host.Spawn<ads>("ads");
        Host.Spawn<Ads_Punish>("Ads_Punish");
        Host.Spawn<ShopManager>("ShopManager", s =>
        {
            s.rikas_requiredBlue = 10; s.rikas_requiredYellow = 15; s.rikas_requiredRed = 20;
            s.rikas_requiredSingleTNT = 25; s.rikas_requiredDoubleTNT = 30; s.rikas_requiredWatermelon = 40;
        });
        return Host.Spawn<MenuManager>("MenuManager", m =>
        {
            m.music.Play();
            // Locked until a level saves its key.
            foreach (UnityEngine.UI.Button b in new[] { m.lvl2B, m.lvl3B, m.lvl4B, m.lvl5B, m.lvl6B, m.lvl7B, m.lvlBonusB,
                m.lvl8B, m.lvl9B, m.lvl10B, m.lvl11B, m.lvl12B, m.lvl13B, m.lvl14B })
                b.interactable = false;
        });
    }

    public static level2 MakeLevel1()
    {
        Camera cam = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        Host.Spawn<ads>("ads");
        Host.Spawn<fridge_touch>("fridge", f => { f.tag = "Fridge"; f.gameObject.AddComponent<BoxCollider>(); });
        sucessIndicator safe = Host.Spawn<sucessIndicator>("safe spot");
        safe.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        safe.transform.position = new Vector3(4, -3, 0);
        timer t = Host.Spawn<timer>("timer");
        return Host.Spawn<level2>("level2", l =>
        {
            l.gameObject.AddComponent<AudioSource>();
            l.timert = t.gameObject;
            l.bombStartDelay = 1.5f;
            l.delay = l.realTime = 20;
            l.delayBlue = 25;
            l.LeveltoLoad = 4;
            l.mainmenuScene = Menu;
            l.bomb1Pos.position = new Vector3(0, 5, 0);
            l.freeBomb = Bomb("freeBomb"); l.freeBomb2 = Bomb("freeBomb2"); l.blueBomb = Bomb("blueBomb");
            l.redBomb = Bomb("redBomb"); l.yellowBomb = Bomb("yellowBomb"); l.singleTNTbomb = Bomb("singleTNTbomb");
            l.doubleTNTbomb = Bomb("doubleTNTbomb"); l.watermelonBomb = Bomb("watermelonBomb");
        });
    }

    /// <summary>A bomb prefab: tagged Bomb1, with a body, a collider and the given scripts.</summary>
    public static GameObject Bomb(string name, params System.Type[] scripts)
    {
        GameObject bomb = Host.MakePrefab(name, "Bomb1");
        bomb.AddComponent<Rigidbody>();
        bomb.AddComponent<BoxCollider>();
        foreach (System.Type s in scripts.Length == 0 ? new[] { typeof(blast) } : scripts) bomb.AddComponent(s);
        return bomb;
    }
}

// Test helper: every test starts from a new engine (empty scene, time 0, nothing saved) and from
// the game's static fields as they stood before any test ran. Tests run one at a time and save to
// a file of their own, apart from the player's saved data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    static readonly Dictionary<FieldInfo, object> initial = typeof(level2).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.IsGenericTypeDefinition)
        .ToDictionary(f => f, f => f.GetValue(null));

    static GameTest() =>
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));

    protected GameTest()
    {
        Host.Reset();
        RewardBasedVideoAd.Instance.Reset();
        foreach (KeyValuePair<FieldInfo, object> kv in initial) kv.Key.SetValue(null, kv.Value);
    }

    /// <summary>Sends a Unity message (OnTriggerEnter, OnCollisionEnter...) from other's collider.</summary>
    protected static void Touch(Component target, GameObject other, string message = "OnTriggerEnter")
    {
        Collider c = other.GetComponent<Collider>();
        target.gameObject.SendMessage(message, message.StartsWith("OnCollision") ? new Collision(c) : (object)c);
    }

    protected static GameObject[] Bombs() => GameObject.FindGameObjectsWithTag("Bomb1");
}

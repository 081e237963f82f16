/*
 * Checks the scripts that push bombs: each is built with House.Make, handed a fresh bomb through a
 * collision or trigger message, and judged by the bomb's x velocity and constraints. Some push at
 * once, some only while a book rack, lamp or fan in the scene has been tapped, and the trigger
 * pushers give 0.5 a quarter second after an earlier push.
 */
using System;
using UnityEngine;
using Xunit;

public class PusherTests : GameTest
{
    static readonly Vector3 Dir = new Vector3(1, 0, 0);
    /// <summary>
    /// The constraints most pushers give a pushed bomb.
    /// </summary>
    const RigidbodyConstraints Lock = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

    static Rigidbody Hit(MonoBehaviour pusher, string message = "OnCollisionEnter", string tag = "Bomb1")
    {
        GameObject bomb = House.Bomb(tag);
        // FreezePositionY marks an untouched bomb: a bomb that was not pushed keeps it along with
        // zero velocity.
        bomb.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
        Touch(pusher, bomb, message);
        return bomb.GetComponent<Rigidbody>();
    }

    static void Pushed(Rigidbody body, float force, RigidbodyConstraints constraints)
    {
        // Dir is (1, 0, 0), so velocity.x equals the force, compared to three decimal places.
        Assert.Equal(force, body.velocity.x, 3);
        Assert.Equal(constraints, body.constraints);
    }

    [Theory]
    [InlineData(typeof(WayDecider), "OnCollisionEnter", 5f, Lock)]
    [InlineData(typeof(WayDeciderTrig), "OnTriggerEnter", 5f, Lock)]
    [InlineData(typeof(lamp_touch2), "OnCollisionEnter", 8f, RigidbodyConstraints.FreezePositionY)]
    [InlineData(typeof(lampT), "OnCollisionEnter", 8f, RigidbodyConstraints.FreezePositionY)]
    [InlineData(typeof(pushbfan9), "OnTriggerStay", 5f, RigidbodyConstraints.FreezePositionZ)]
    public void BombTouchingPusherGetsDirTimesForceAndConstraints(Type type, string message, float force, RigidbodyConstraints constraints)
    {
        // Every pusher gets force 5 and Lock; the rows show lamp_touch2 and lampT pushing at 8 and
        // leaving the bomb's constraints, and pushbfan9 freezing only z.
        MonoBehaviour pusher = House.Make(type, "Untagged", 0, ("dir", Dir), ("force", 5f), ("wayToBlock", Lock));
        Host.Step();

        // A bomb tagged Player is not pushed.
        Pushed(Hit(pusher, message, "Player"), 0, RigidbodyConstraints.FreezePositionY);
        Pushed(Hit(pusher, message), force, constraints);
    }

    [Fact]
    public void FanTriggerWeakensToHalfAfterPush()
    {
        pushbfan9 fan = (pushbfan9)House.Make(typeof(pushbfan9), "Untagged", 0, ("dir", Dir), ("force", 5f));
        Host.Step();
        Hit(fan, "OnTriggerStay");
        // A quarter second after the first push a new bomb gets 0.5, not 5.
        Host.Run(0.25f);
        Pushed(Hit(fan, "OnTriggerStay"), 0.5f, RigidbodyConstraints.FreezePositionZ);
    }

    [Fact]
    public void SharedTriggerPushStartsAtZeroThenHalfAndStopsTablePush()
    {
        MonoBehaviour p = House.Make(typeof(pbomb), "Untagged", 0, ("dir", Dir));
        Host.Step();
        // With no force set, the first push is 0 and table2_touch.tableforce is 0.
        Pushed(Hit(p, "OnTriggerStay"), 0, RigidbodyConstraints.FreezePositionZ);
        Assert.Equal(0, table2_touch.tableforce);
        Host.Run(0.25f);
        Pushed(Hit(p, "OnTriggerStay"), 0.5f, RigidbodyConstraints.FreezePositionZ);
    }

    [Theory]
    [InlineData(typeof(pushbomb), 12f, RigidbodyConstraints.FreezePositionY)]
    [InlineData(typeof(pushbomb2), 70f, RigidbodyConstraints.FreezePositionY)]
    [InlineData(typeof(pushbomb8), 12f, RigidbodyConstraints.FreezePositionX)]
    [InlineData(typeof(pushbomb9), 15f, RigidbodyConstraints.FreezePositionX)]
    public void ShelfPushersPushOnlyWithinTwoSecondsOfBookRackTap(Type type, float force, RigidbodyConstraints constraints)
    {
        MonoBehaviour pusher = House.Make(type, "Untagged", 0, ("dir", Dir));
        House.Collider("BookRack", 2);
        Host.Step();
        Pushed(Hit(pusher), 0, RigidbodyConstraints.FreezePositionY);

        // The book rack at x 2 arms the shelf pushers; 1.9 s later they push with their own force,
        // and 2.1 s later they no longer push.
        House.Tap(2);
        Host.Run(1.9f);
        Pushed(Hit(pusher), force, constraints);
        Host.Run(0.2f);
        Pushed(Hit(pusher), 0, RigidbodyConstraints.FreezePositionY);
    }

    [Fact]
    public void LampPusherPushesOnlyWhileLamp3IsOn()
    {
        MonoBehaviour way = House.Make(typeof(wayDecider3), "Untagged", 0, ("dir", Dir), ("force", 5f), ("wayToBlock", Lock));
        House.Make(typeof(lamp3), "lamp", 2);
        Host.Step();
        Pushed(Hit(way), 0, RigidbodyConstraints.FreezePositionY);

        House.Tap(2);
        Host.Run(0.1f);
        Pushed(Hit(way), 5, Lock);
        // After 1.6 s the lamp has gone out, so the bomb is left alone.
        Host.Run(1.5f);
        Pushed(Hit(way), 0, RigidbodyConstraints.FreezePositionY);
    }

    [Fact]
    public void FanPusherPushesOnlyWhileFanSwitchIsOn()
    {
        MonoBehaviour way = House.Make(typeof(WD_fan), "Untagged", 0, ("dir", Dir), ("force", 5f), ("wayToBlock", Lock));
        House.Make(typeof(fan12), "fan", 2);
        Host.Step();
        Pushed(Hit(way, "OnTriggerEnter"), 0, RigidbodyConstraints.FreezePositionY);

        House.Tap(2);
        Host.Step();
        Pushed(Hit(way, "OnTriggerEnter"), 5, Lock);
        // A second tap switches the fan off and the push stops.
        House.Tap(2);
        Host.Step();
        Pushed(Hit(way, "OnTriggerEnter"), 0, RigidbodyConstraints.FreezePositionY);
    }
}

using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is one global state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs and a fixed random seed, and builds the
/// objects of its job with their tags, components and inspector values. What the stand-in prints
/// (Debug.Log, sounds, URLs) is kept in Output.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(1);
        Console.SetOut(Output);
    }

    protected static GameObject Make(string tag, float x = 0f, float y = 0f)
    {
        GameObject gameObject = new GameObject(tag) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    protected static T Make<T>(string tag, float x = 0f, float y = 0f) where T : Component, new() => Make(tag, x, y).AddComponent<T>();

    // A box that moves at velocityX: a projectile, a barrel, an obstacle.
    protected static T Body<T>(T component, float velocityX = 0f) where T : Component
    {
        component.gameObject.AddComponent<BoxCollider2D>();
        component.gameObject.AddComponent<Rigidbody2D>().velocity = new Vector2(velocityX, 0f);
        return component;
    }

    protected static Player MakePlayer(float x = 0f)
    {
        GameObject player = Make("Player", x);
        player.AddComponent<Animator>();
        // The feet's circle sits below the body's box, so a shot at the body touches one collider.
        CircleCollider2D feet = player.AddComponent<CircleCollider2D>();
        feet.offset = new Vector2(0f, -0.75f);
        feet.radius = 0.25f;
        Player state = Body(player.AddComponent<Player>());
        state.health = 1000;
        return state;
    }

    protected static GameManager MakeGameManager()
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<AudioSource>();
        return manager.AddComponent<GameManager>();
    }
}

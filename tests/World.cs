using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's world and the game's state are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
    protected readonly StringWriter output = new StringWriter();

    // Each test starts from a new game state, an unpaid store and an empty world.
    protected World()
    {
        foreach (var field in typeof(RamboState).GetFields())
            field.SetValue(null, field.FieldType == typeof(int[]) ? new int[50] : Activator.CreateInstance(field.FieldType));
        Bomb.inputString = Bomb.randomString = string.Empty;
        Bomb.enter = Bomb.dead = false;
        ChooseMapButtonScripts.stateIndex = ChooseMapButtonScripts.mapIndex = 0;
        OpenIABTest.time = 0;
        OnePF.OpenIAB.answersPaid = false;
        OnePF.OpenIAB.asked.Clear();
        Engine.Clear();
        Console.SetOut(output);
    }

    protected static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static void Click(string control, dfMouseButtons button = dfMouseButtons.Left, float x = 0, float y = 0)
    {
        Commands.Click(control, button, new Vector2(x, y));
    }
}

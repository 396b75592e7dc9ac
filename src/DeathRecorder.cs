/*
 * Holds recorded input as plain data. A Command is one step's movement, mouse movement, quack flag
 * and hop flag. An Iteration is an ordered list of Commands with an avatar reference, and
 * Iterations is a list of Iterations. Both list classes wrap a generic List with Add, Count and an
 * indexer.
 */
using UnityEngine;

public class Command
{
    public Vector2 move;
    public Vector2 mouseMv;
    public bool didQuack;
    public bool didHop;

    public Command(Vector2 move, Vector2 mouseMv, bool didQuack, bool didHop)
    {
        this.move = move;
        this.mouseMv = mouseMv;
        this.didQuack = didQuack;
        this.didHop = didHop;
    }
}

public class Iteration // Encapsulates a list of commands
{
    public GameObject avatar;
    public System.Collections.Generic.List<Command> commands;

    public Iteration()
    {
        commands = new System.Collections.Generic.List<Command>();
    }

    /// <summary>
    /// Keeps the passed list reference rather than a copy, so later Adds also change the caller's
    /// list, and a null list makes Add and Count throw.
    /// </summary>
    public Iteration(System.Collections.Generic.List<Command> commands)
    {
        this.commands = commands;
    }

    public void Add(Command next)
    {
        commands.Add(next);
    }

    public int Count()
    {
        return commands.Count;
    }

    /// <summary>
    /// Setting only replaces an existing entry and cannot append; any index outside 0 to Count()-1
    /// throws.
    /// </summary>
    public Command this[int key]
    {
        get { return GetValue(key); }
        set { SetValue(key, value); }
    }
    private Command GetValue(int index) { return commands[index]; }
    private void SetValue(int index, Command value) { commands[index] = value; }
}

public class Iterations
{
    public System.Collections.Generic.List<Iteration> iterations = new System.Collections.Generic.List<Iteration>();

    public Iterations()
    {
    }

    public void Add(Iteration iteration)
    {
        iterations.Add(iteration);
    }

    public int Count()
    {
        return iterations.Count;
    }

    public Iteration this[int key]
    {
        get { return GetValue(key); }
        set { SetValue(key, value); }
    }
    private Iteration GetValue(int index) { return iterations[index]; }
    private void SetValue(int index, Iteration value) { iterations[index] = value; }
}

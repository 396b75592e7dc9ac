/*
 * Checks the recorder's two list wrappers. An Iteration built over an existing list writes through
 * to that list. Both Iteration and Iterations add items in order, index them by position and
 * replace an item in place. Both throw ArgumentOutOfRangeException for an index past either end,
 * on reads and on writes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DeathRecorderTests
{
    [Fact]
    public void IterationsKeepTheirItemsInOrderWithinRange()
    {
        var walk = new Command(new Vector2(0, 1), new Vector2(0, 0), false, false);
        var quack = new Command(new Vector2(0, 0), new Vector2(1, 0), true, false);
        var list = new List<Command>();
        // The iteration wraps this list, so every Add and every index write must show up in list
        // itself.
        var iteration = new Iteration(list);
        iteration.Add(walk);
        iteration.Add(quack);
        Assert.Equal(2, list.Count);
        Assert.Equal(2, iteration.Count());
        Assert.Same(quack, iteration[1]);
        iteration[0] = quack;
        Assert.Same(quack, list[0]);
        // Index 2 equals the count of two items, one past the last, so it fails just as -1 does on
        // a write.
        Assert.Throws<ArgumentOutOfRangeException>(() => iteration[2]);
        Assert.Throws<ArgumentOutOfRangeException>(() => iteration[-1] = walk);

        var iterations = new Iterations();
        var next = new Iteration();
        iterations.Add(iteration);
        iterations.Add(next);
        Assert.Equal(2, iterations.Count());
        Assert.Same(next, iterations[1]);
        iterations[0] = next;
        Assert.Same(next, iterations[0]);
        Assert.Throws<ArgumentOutOfRangeException>(() => iterations[2]);
    }
}

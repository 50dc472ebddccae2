// Runs the example on frames given as text and reads one column of what it prints.
using System;
using System.IO;
using System.Linq;
using Xunit;

public class MovementTests
{
    /// <summary>
    /// Runs Main once on the given lines and returns one space-separated column per printed line: 0
    /// frame, 1 height, 2 x velocity, 3 y velocity.
    /// </summary>
    private static string[] Run(string frames, int column, params string[] args)
    {
        StringWriter output = new();
        Console.SetIn(new StringReader(frames));
        Console.SetOut(output);
        Program.Main(args);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => line.Split(' ')[column]).ToArray();
    }

    [Fact]
    public void DirectionKeysRunAndLettingGoStops()
    {
        Assert.Equal(new[] { "-10.00", "0.00", "-10.00", "10.00", "0.00", "10.00" }, Run("A\n\nLeftArrow\nD\n\nRightArrow\n", 2));
        // The third frame holds no key after D and then Space, so x velocity is back to 0.
        Assert.Equal("0.00", Run("D\nSpace\n\n", 2)[2]);
    }

    [Fact]
    public void SpaceJumpsFromTheFloorOnly()
    {
        string[] y = Run("Space\n\nSpace\n" + new string('\n', 58) + "Space\n", 3);
        // The Space on frame 3 comes while in the air and leaves y velocity falling from 5.61 to
        // 5.41.
        Assert.Equal(new[] { "5.80", "5.61", "5.41" }, y.Take(3));
        // Frames 61 and 62: landed at rest, then a new jump.
        Assert.Equal(new[] { "0.00", "5.80" }, y.Skip(60));
    }

    [Fact]
    public void DoubleJumpJumpsOnceInTheAirFromAFreshVelocityUntilLanding()
    {
        string[] y = Run("Space\n\n\nSpace\n\nSpace\n" + new string('\n', 60) + "Space\n\nSpace\n", 3, "--double-jump");
        Assert.Equal(new[] { "5.80", "5.61", "5.41", "5.80", "5.61", "5.41" }, y.Take(6));
        // Frames 66 to 69: landed, jump, fall, then an air jump that is available again and resets
        // y velocity to 5.80.
        Assert.Equal(new[] { "0.00", "5.80", "5.61", "5.80" }, y.Skip(65));
    }
}

// Does the engine's part for Movement: one frame a line of input, one printed line a frame.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        GameObject player = new();
        Rigidbody2D rb = player.AddComponent<Rigidbody2D>();
        Movement movement = player.AddComponent<Movement>();
        // Sets the private DoubleJump field from the --double-jump argument; without that instance
        // field, GetField gives null and SetValue throws.
        typeof(Movement).GetField("DoubleJump", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(movement, args.Contains("--double-jump"));
        Collision2D floor = new() { gameObject = new GameObject { tag = "Floor" } };
        // Input is static, so this clears keys left over from an earlier run in the same process.
        Input.SetKeys([]);
        player.SendMessage("Start", null);
        player.SendMessage("OnCollisionEnter2D", floor);
        bool grounded = true;
        float height = 0f;
        string line;
        for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
        {
            // Each word must name a KeyCode or Enum.Parse throws; an empty line holds no keys.
            Input.SetKeys(line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>));
            player.SendMessage("Update", null);
            player.SendMessage("FixedUpdate", null);
            // Gravity lowers y velocity by 9.81 × 0.02 ≈ 0.196 a frame, e.g. 5.80 to 5.61; height
            // then moves by velocity × 0.02.
            rb.AddForce(Vector2.up * -9.81f);
            height += rb.velocity.y * 0.02f;
            // Landing clamps height and y velocity and sends OnCollisionEnter2D only on the
            // landing frame; leaving the floor sends OnCollisionExit2D once.
            if (height <= 0f)
            {
                height = 0f;
                rb.velocity = new Vector2(rb.velocity.x, 0f);
                if (!grounded)
                {
                    player.SendMessage("OnCollisionEnter2D", floor);
                }
                grounded = true;
            }
            else if (grounded)
            {
                player.SendMessage("OnCollisionExit2D", floor);
                grounded = false;
            }
            // Invariant culture keeps the '.' decimal mark that the tests compare against.
            Console.WriteLine(FormattableString.Invariant($"{frame} {height:F2} {rb.velocity.x:F2} {rb.velocity.y:F2}"));
        }
    }
}

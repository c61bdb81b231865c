using System;
using UnityEngine;

/// <summary>
/// The example: a short drive through one level. It does the host's part, as the scene and the engine
/// would (creates the objects, runs frames, sends the messages, presses the buttons), and prints what
/// the game's own code shows and saves.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Level level = new Level(3);
        Collider body = level.carBody.GetComponent<Collider>();

        // Six seconds with the belt off: the reminder costs its points once.
        Drive(level, 60);
        level.buttons.SeatBelt();
        level.buttons.RightIndicatorPrompt();
        Drive(level, 20);
        level.rightTurn.SendMessage("OnTriggerExit", body);
        Drive(level, 220);
        level.carController.BrakeInput = 1;
        Engine.Frame(0.1f);

        Console.WriteLine();
        Console.WriteLine("Distance: " + level.distance.dist.text);
        Console.WriteLine("Points: " + level.distance.points.text);
        Console.WriteLine("Timer: " + level.timer.GetComponent<UnityEngine.UI.Text>().text);
        Console.WriteLine("Speed: " + level.speedometer.speedText.text + ", needle at " + level.speedometer.needle.eulerAngles.z);
        Console.WriteLine("Brake light on: " + level.brakeLight.enabled);
        Console.WriteLine("Saved points: " + PlayerPrefs.GetInt(ConstantClass.PointsPlayerPrefs));

        // Three crashes into a wall end the game.
        GameObject wall = new GameObject("Wall", typeof(Collider));
        for (int crash = 0; crash < 3; crash++)
            level.car.SendMessage("OnCollisionEnter", new Collision(wall));
        Console.WriteLine("Scene loaded: " + Application.loadedLevelName + " (" + PlayerPrefs.GetString("GameOver") + ")");
    }

    /// <summary>Drives on at 36 km/h, a unit a frame of 0.1 s.</summary>
    static void Drive(Level level, int frames)
    {
        level.carController.CurrentSpeed = 36;
        for (int frame = 0; frame < frames; frame++)
        {
            level.car.transform.position += new Vector3(0, 0, 1);
            Engine.Frame(0.1f);
        }
    }
}

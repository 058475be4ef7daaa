// Does the host's part, as ML-Agents' Heuristic Only mode: builds the agent, then steps it once a key.
using System;
using System.Reflection;
using Unity.MLAgents.Sensors;
using UnityEngine;

public static class Program
{
    internal static agent CreateAgent() {
        var a = new agent { Target = new() };
        a.components.Add(new Rigidbody());
        typeof(agent).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(a, null);
        a.OnEpisodeBegin();
        return a;
    }

    static void Main() {
        var a = CreateAgent();
        var action = new float[1];
        for (ConsoleKey key; (key = Console.ReadKey(true).Key) != ConsoleKey.Escape;) {
            var sensor = new VectorSensor();
            a.CollectObservations(sensor);
            // The console's arrow keys bear the same names as the KeyCode arrows.
            Input.key = Enum.TryParse(key.ToString(), out KeyCode code) ? code : KeyCode.None;
            a.Heuristic(action);
            a.OnActionReceived(action);
            Console.WriteLine($"observed {string.Join(" ", sensor)}, move {action[0]}, reward {a.reward}");
            if (a.episodeEnded) {
                Console.WriteLine("Episode ended.");
                a.episodeEnded = false;
                a.OnEpisodeBegin();
            }
        }
    }
}

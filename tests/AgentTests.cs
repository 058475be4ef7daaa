/*
 * Tests the agent the way Program's loop drives it. Each test builds a fresh agent with
 * Program.CreateAgent, then calls CollectObservations, Heuristic or OnActionReceived directly. It
 * then checks the sensor, position, rigidbody, reward and episode flag.
 */
using Unity.MLAgents.Sensors;
using UnityEngine;
using Xunit;

public class AgentTests
{
    [Fact]
    public void EpisodeBeginObservesTargetStartAndDistance() {
        var a = Program.CreateAgent();
        var sensor = new VectorSensor();
        a.CollectObservations(sensor);
        var t = a.Target.localPosition;
        Assert.InRange(t.x, -4f, 4f);
        Assert.InRange(t.z, -4f, 4f);
        // The seven expected values are the target's position, then the agent's start at (0, 0.4,
        // -3.5), then the distance between them.
        Assert.Equal([t.x, 0.4f, t.z, 0f, 0.4f, -3.5f, Vector3.Distance(t, new(0f, 0.4f, -3.5f))], sensor);
    }

    [Theory]
    [InlineData(KeyCode.RightArrow, 0.1f, 0f)]
    [InlineData(KeyCode.LeftArrow, -0.1f, 0f)]
    [InlineData(KeyCode.UpArrow, 0f, 0.1f)]
    [InlineData(KeyCode.DownArrow, 0f, -0.1f)]
    [InlineData(KeyCode.None, 0f, 0f)]
    public void ArrowKeyMovesForAStepCost(KeyCode key, float dx, float dz) {
        var a = Program.CreateAgent();
        a.Target.localPosition = new(0f, 0.4f, 4f);
        var body = a.GetComponent<Rigidbody>();
        // Nonzero speeds let the test see that one step resets both to zero.
        body.velocity = body.angularVelocity = new(1f, 1f, 1f);
        var action = new float[1];
        // Input.key is static, so each case sets it before Heuristic reads it.
        Input.key = key;
        a.Heuristic(action);
        a.OnActionReceived(action);
        // RightArrow, for example, expects (0.1, 0.4, -3.5).
        Assert.Equal(new Vector3(dx, 0.4f, -3.5f + dz), a.transform.localPosition);
        Assert.Equal((Vector3.zero, Vector3.zero), (body.velocity, body.angularVelocity));
        Assert.Equal(-0.1f, a.reward);
        Assert.False(a.episodeEnded);
    }

    [Theory]
    [InlineData(0f, 0f, -2f, 2, 10f)]
    [InlineData(-5f, 0f, 4f, 1, -10f)]
    [InlineData(-5f, -4f, -3.5f, 1, -10f)]
    public void EpisodeEndsAtTargetOrEdge(float x, float targetX, float targetZ, int move, float reward) {
        var a = Program.CreateAgent();
        a.transform.localPosition = new(x, 0.4f, -3.5f);
        a.Target.localPosition = new(targetX, 0.4f, targetZ);
        // The action is passed straight in, skipping Heuristic, so Input.key plays no part here.
        a.OnActionReceived([move]);
        Assert.Equal(reward, a.reward);
        Assert.True(a.episodeEnded);
    }
}

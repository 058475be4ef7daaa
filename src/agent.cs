/*
 * Trains an agent to step across a plane toward a randomly placed target. Each episode places the
 * target, resets the agent and caches their distance. The agent observes both positions and that
 * distance, then receives one discrete move per step. Each step costs a small penalty; coming
 * close ends the episode with a reward, and leaving the square ends it with a penalty.
 */
using UnityEngine;
using Unity.MLAgents;
using Unity.MLAgents.Sensors;

public class agent : Agent
{
    Rigidbody rBody;
    public Transform Target;
    /// <summary>
    /// Cached and refreshed after each move, so observations see the distance from the last action.
    /// </summary>
    float distanceToTarget;

    void Start() {
        rBody = GetComponent<Rigidbody>();
    }

    public override void OnEpisodeBegin() {
        // Move the target to a new spot
        Target.localPosition = new Vector3(Random.value * 8 - 4,
                                            0.4f,
                                            Random.value * 8 - 4);

        // Move the agent back to the start
        this.transform.localPosition = new Vector3(0f, 0.4f, -3.5f);
        // Target coordinates come from Random.value * 8 - 4, which spans -4 to 4.
        distanceToTarget = Vector3.Distance(this.transform.localPosition, Target.localPosition);
    }

    // Add observations to the NN.
    public override void CollectObservations(VectorSensor sensor) {
        sensor.AddObservation(Target.localPosition);
        sensor.AddObservation(this.transform.localPosition);
        sensor.AddObservation(distanceToTarget);
    }

    public override void OnActionReceived(float[] vectorAction) {

        // The cast truncates, so a value of 2.7 selects move 2; anything outside 0 to 3 leaves the
        // agent in place.
        int move = (int) vectorAction[0];

        if (move == 0) this.transform.position += new Vector3(0.1f, 0, 0);
        else if (move == 1) this.transform.position += new Vector3(-0.1f, 0, 0);
        else if (move == 2) this.transform.position += new Vector3(0, 0, 0.1f);
        else if (move == 3) this.transform.position += new Vector3(0, 0, -0.1f);
        else this.transform.position += Vector3.zero;

        // Clearing both velocities keeps physics from adding drift to the fixed 0.1 steps.
        rBody.velocity = Vector3.zero;
        rBody.angularVelocity = Vector3.zero;
                                        
        SetReward(-0.1f);

        distanceToTarget = Vector3.Distance(this.transform.localPosition, Target.localPosition);

        // Reached target
        if(distanceToTarget < 1.42f)
        {
            // SetReward replaces the -0.1 step penalty instead of adding to it.
            SetReward(10.0f);
            EndEpisode();
        }
        
        // falls
        if(this.transform.localPosition.x > 5 || 
            this.transform.localPosition.x < -5 || 
            this.transform.localPosition.z < -5 || 
            this.transform.localPosition.z > 5) 
        {
            // Checked after the target test, so a step that both reaches the target and leaves the
            // ±5 square ends with -10.
            SetReward(-10f);
            EndEpisode();
        }
    }

    public override void Heuristic(float[] actionOut) {
        // Arrow keys map onto the same indices: right is 0, left 1, up 2 and down 3.
        actionOut[0] = 4; // the 1st input src is 4. Move nothing.

        if (Input.GetKey(KeyCode.LeftArrow))
            actionOut[0] = 1;
        else if (Input.GetKey(KeyCode.RightArrow))
            actionOut[0] = 0;
        else if (Input.GetKey(KeyCode.UpArrow))
            actionOut[0] = 2;
        else if (Input.GetKey(KeyCode.DownArrow))
            actionOut[0] = 3;
    }
}

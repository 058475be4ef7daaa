// A plain stand-in for Unity's ML-Agents toolkit: only what agent.cs calls. The example does its part.
using System.Collections.Generic;
using UnityEngine;

namespace Unity.MLAgents
{
    public abstract class Agent : MonoBehaviour
    {
        public float reward;
        public bool episodeEnded;

        public virtual void OnEpisodeBegin() { }
        public virtual void CollectObservations(Sensors.VectorSensor sensor) { }
        public virtual void OnActionReceived(float[] vectorAction) { }
        public virtual void Heuristic(float[] actionOut) { }

        public void SetReward(float value) => reward = value;

        /// <summary>
        /// Only sets a flag, whereas ML-Agents' EndEpisode also resets the agent by calling
        /// OnEpisodeBegin.
        /// </summary>
        public void EndEpisode() => episodeEnded = true;
    }
}

namespace Unity.MLAgents.Sensors
{
    public class VectorSensor : List<float>
    {
        public void AddObservation(float value) => Add(value);

        public void AddObservation(Vector3 value) => AddRange([value.x, value.y, value.z]);
    }
}

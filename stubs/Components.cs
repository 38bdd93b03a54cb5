// Stand-in for the Unity engine, not Unity's code: the built-in components that src/ uses, plain. A
// rigidbody moves by its velocity, a navigation agent goes straight to its destination, the only ground is
// the plane y = 0, an animation clip stops after its length, and no sound is heard.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        internal override void Step(float deltaTime) { transform.position = transform.position + velocity * deltaTime; }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Collision { }

    public struct LayerMask
    {
        public int value;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, LayerMask layerMask)
        {
            float distance = -origin.y / direction.y * direction.magnitude;
            return direction.y != 0f && distance >= 0f && distance <= maxDistance;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed;
        public Vector3 destination { get; private set; }
        bool moving;

        // The straight path is ready as soon as it is asked for.
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return moving ? Vector3.Distance(transform.position, destination) : 0f; } }
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            return true;
        }
        public void Stop() { moving = false; }

        internal override void Step(float deltaTime)
        {
            if (!moving)
                return;
            Vector3 toGo = destination - transform.position;
            transform.position = toGo.magnitude <= speed * deltaTime ? destination : transform.position + toGo.normalized * (speed * deltaTime);
        }
    }

    public class AnimationState
    {
        public string name;
        public float length;
        internal float time;
    }

    // Its states enumerate in the order the host added the clips; the first is the default clip.
    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();
        AnimationState current;

        public void AddClip(string name, float length) { states.Add(new AnimationState { name = name, length = length }); }
        public void Play() { Begin(states[0]); }
        public void CrossFade(string animation)
        {
            AnimationState state = states.Find(s => s.name == animation);
            if (state != null && !IsPlaying(animation))
                Begin(state);
        }
        public bool IsPlaying(string name) { return current != null && current.name == name && current.time < current.length; }
        public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

        void Begin(AnimationState state)
        {
            current = state;
            state.time = 0f;
        }
        internal override void Step(float deltaTime)
        {
            if (current != null)
                current.time += deltaTime;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // Plays from the start, as a system set to play on awake does.
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; } = true;

        public void Stop() { isPlaying = false; }
    }
}

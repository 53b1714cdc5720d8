// Stands in for UnityEngine.Time: the engine clock, a fixed 1/60 s per frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float time => StandIn.World.Time;
        public static float deltaTime => StandIn.World.Step;
        public static float fixedDeltaTime => 0.02f;
    }
}

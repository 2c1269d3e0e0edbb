// Stand-in for the part of the game engine that runs scripts: the scene's objects and the frame
// loop that calls Start, Update, the due invokes and OnGUI.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Loop
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeatRate;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();

        /// <summary>The objects of the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Runs one frame of DELTATIME seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            foreach (var behaviour in Behaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in Behaviours().Where(behaviour => behaviour.started))
            {
                behaviour.Call("Update");
            }
            // Half a millisecond of slack, so that frames adding up to the time are not a frame late.
            foreach (var invocation in invokes.Where(invocation => invocation.due <= Time.time + 0.0005f).ToList())
            {
                invocation.due += invocation.repeatRate;
                invocation.target.Call(invocation.method);
            }

            // As the engine calls OnGUI once for each event: a pass for the frame's input (the
            // host's click), then a pass to repaint, which is what the frame drew.
            for (var pass = 0; pass < 2; pass++)
            {
                GUI.BeginPass();
                foreach (var behaviour in Behaviours().Where(behaviour => behaviour.started))
                {
                    GUI.matrix = Matrix4x4.identity;
                    behaviour.Call("OnGUI");
                }
            }
            GUI.EndFrame();
            Input.EndFrame();
        }

        /// <summary>Empties the scene, destroying every object in it.</summary>
        public static void Clear()
        {
            foreach (var gameObject in objects.ToList())
            {
                Object.Destroy(gameObject);
            }
            invokes.Clear();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(behaviour => behaviour.enabled).ToList();
        }
    }
}

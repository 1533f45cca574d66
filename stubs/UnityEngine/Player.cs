// Engine stand-in: the host side of the Unity player (frame loop, scene builders, injected input and events).
// Not Unity API: the example program and the tests drive the game through it.
using System;

namespace UnityEngine
{
    public static class Player
    {
        // Registers the builder that places the root objects of a scene when it is loaded.
        public static void RegisterScene(string name, Action build)
        {
        }

        // Called by a scene builder: a root object of the scene with these components; inspector fields
        // (public or [SerializeField], of Unity object types) left unset are filled with blank placeholders.
        public static GameObject Place(string name, params Type[] components) => null;

        // UnitySendMessage: calls the named method on every component of the named object, on the next frame.
        public static void SendMessage(string objectName, string methodName, object value)
        {
        }
    }
}

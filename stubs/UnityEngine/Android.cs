// Engine stand-in: UnityEngine's Android bridge (AndroidJavaObject/Class). A Java class is the .NET type of the same
// full name (package = namespace) in stubs/Android; calls go to its members by name through reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        readonly string cls;
        readonly Type type;
        readonly object instance;

        public AndroidJavaObject(string c, params object[] a)
        {
            cls = c;
            type = typeof(AndroidJavaObject).Assembly.GetType(c);
            if (type != null && !(this is AndroidJavaClass)) instance = Activator.CreateInstance(type, a);
        }

        AndroidJavaObject(object inst)
        {
            instance = inst;
            type = inst.GetType();
            cls = type.FullName;
        }

        public void Call(string m, params object[] a) => Invoke(m, a, false);
        public void CallStatic(string m, params object[] a) => Invoke(m, a, true);
        public T CallStatic<T>(string m, params object[] a) => As<T>(Invoke(m, a, true));

        public T GetStatic<T>(string f)
        {
            object v = type?.GetField(f, Any)?.GetValue(null);
            if (v == null) Player.Note("android: " + cls + "." + f + " has no stand-in");
            return As<T>(v);
        }

        // The method of that name whose parameters take these arguments (Java overloads differ by type).
        object Invoke(string name, object[] a, bool isStatic)
        {
            var m = type?.GetMethods(Any).FirstOrDefault(x => x.Name == name && x.IsStatic == isStatic && Takes(x.GetParameters(), a));
            if (m == null)
            {
                Player.Note("android: " + cls + "." + name + " has no stand-in");
                return null;
            }
            try
            {
                return m.Invoke(isStatic ? null : instance, a);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        static bool Takes(ParameterInfo[] ps, object[] a) =>
            ps.Length == a.Length && ps.Zip(a, (p, x) => x == null || p.ParameterType.IsInstanceOfType(x)).All(ok => ok);

        // A Java object comes back wrapped, a string or number as it is.
        static T As<T>(object v) => v is T t ? t : v != null && typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(v) : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string c) : base(c)
        {
        }
    }
}

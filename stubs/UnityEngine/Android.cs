// Engine stand-in: UnityEngine's Android bridge (AndroidJavaObject/Class). A Java class is the .NET type of the same
// full name (package = namespace) in stubs/Android; calls go to its members by name through reflection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly string cls;
        readonly Type type;
        readonly object instance;

        public AndroidJavaObject(string c, params object[] a)
        {
            cls = c;
            type = JavaType(c);
            if (type != null && !(this is AndroidJavaClass) && !(type.IsAbstract && type.IsSealed))
                instance = Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Args(a), CultureInfo.InvariantCulture);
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
            object v = (object)type?.GetField(f, Any)?.GetValue(null) ?? type?.GetProperty(f, Any)?.GetValue(null);
            if (v == null) Player.Note("android: " + cls + "." + f + " has no stand-in");
            return As<T>(v);
        }

        static Type JavaType(string c)
        {
            if (types.TryGetValue(c, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Select(x => x.GetType(c)).FirstOrDefault(x => x != null);
            return types[c] = t;
        }

        static object[] Args(object[] a) => a?.Select(x => x is AndroidJavaObject j ? j.instance : x).ToArray() ?? new object[0];

        object Invoke(string name, object[] a, bool isStatic)
        {
            a = Args(a);
            var m = type?.GetMethods(Any).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == a.Length && (isStatic ? x.IsStatic : (x.IsStatic || instance != null)));
            if (m == null)
            {
                // Without a stand-in a posted task still runs (runOnUiThread and the like).
                foreach (var x in a)
                    if (x is AndroidJavaRunnable r) r();
                if (!a.OfType<AndroidJavaRunnable>().Any()) Player.Note("android: " + cls + "." + name + " has no stand-in");
                return null;
            }
            var ps = m.GetParameters();
            for (int i = 0; i < a.Length; i++)
                if (a[i] != null && !ps[i].ParameterType.IsInstanceOfType(a[i]))
                    a[i] = a[i] is Delegate d ? Delegate.CreateDelegate(ps[i].ParameterType, d.Target, d.Method)
                        : Convert.ChangeType(a[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
            try
            {
                return m.Invoke(m.IsStatic ? null : instance, a);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException ?? e;
            }
        }

        static T As<T>(object v)
        {
            if (v == null) return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(new object()) : default;
            if (v is T t) return t;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(v);
            return (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string c) : base(c)
        {
        }
    }
}

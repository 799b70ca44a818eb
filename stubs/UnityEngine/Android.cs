// Stand-in for the Android device behind Unity's Java bridge (AndroidJavaObject/AndroidJavaClass),
// not Unity and not Android: a few plain objects keyed by name that answer the calls the game
// makes, log each call, and hold the device's state (AndroidDevice) for the host. Billing never
// reports a payment.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    /// <summary>A Java exception as Unity passes it on, e.g. "java.lang.NoSuchMethodError: name".</summary>
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// A Java object on the stand-in device. A call must match a method's name, argument types and
    /// return type (void for Call, T for Call&lt;T&gt;), as a JNI signature would; otherwise it throws
    /// NoSuchMethodError. Every call is printed and added to AndroidDevice.calls.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        private sealed class JavaMethod
        {
            public Type returns;
            public Type[] parameters;
            public Func<object[], object> body;
        }

        private readonly string javaClass;
        private readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod>();
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        private readonly Dictionary<string, object> statics = new Dictionary<string, object>();

        internal AndroidJavaObject(string javaClass) => this.javaClass = javaClass;

        internal AndroidJavaObject Method(string name, Type returns, Type[] parameters, Func<object[], object> body)
        {
            JavaMethod method = new JavaMethod();
            method.returns = returns;
            method.parameters = parameters;
            method.body = body;
            methods[name] = method;
            return this;
        }

        internal AndroidJavaObject Field(string name, object value)
        {
            fields[name] = value;
            return this;
        }

        internal AndroidJavaObject Static(string name, object value)
        {
            statics[name] = value;
            return this;
        }

        public void Call(string methodName, params object[] args) => Invoke(methodName, typeof(void), args);

        public T Call<T>(string methodName, params object[] args) => (T)Invoke(methodName, typeof(T), args);

        public T Get<T>(string fieldName) => Read<T>(fields, fieldName);

        public T GetStatic<T>(string fieldName) => Read<T>(statics, fieldName);

        public void Dispose()
        {
        }

        private object Invoke(string name, Type returns, object[] args)
        {
            args = args ?? new object[0];
            string line = javaClass + "." + name + "(" + string.Join(", ", Array.ConvertAll(args, Show)) + ")";
            AndroidDevice.calls.Add(line);
            Console.WriteLine("[AndroidDevice] " + line);
            JavaMethod method;
            if (!methods.TryGetValue(name, out method) || method.returns != returns || !Matches(method.parameters, args))
            {
                throw new AndroidJavaException("java.lang.NoSuchMethodError: " + name);
            }
            return method.body(args);
        }

        private static bool Matches(Type[] parameters, object[] args)
        {
            if (parameters.Length != args.Length)
            {
                return false;
            }
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == null ? parameters[i].IsValueType : args[i].GetType() != parameters[i])
                {
                    return false;
                }
            }
            return true;
        }

        private static T Read<T>(Dictionary<string, object> table, string name)
        {
            object value;
            if (!table.TryGetValue(name, out value) || (value == null ? typeof(T).IsValueType : !(value is T)))
            {
                throw new AndroidJavaException("java.lang.NoSuchFieldError: " + name);
            }
            return (T)value;
        }

        private static string Show(object arg)
        {
            if (arg == null)
            {
                return "null";
            }
            if (arg is string)
            {
                return "\"" + arg + "\"";
            }
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A Java class; the device knows only com.unity3d.player.UnityPlayer.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
            if (className != "com.unity3d.player.UnityPlayer")
            {
                throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            }
            Static("currentActivity", AndroidDevice.NewActivity());
        }
    }

    /// <summary>
    /// The stand-in device's state, for the host and tests (not Unity API). Its activity answers
    /// dovibrator (logged only), sdkpay (billing: logged, never paid), getPackageManager,
    /// getPackageName and MAX; its package manager gives the package's signature, whose hashCode
    /// is Java's Arrays.hashCode of the certificate bytes.
    /// </summary>
    public static class AndroidDevice
    {
        public const int GET_SIGNATURES = 64;
        private const string DefaultPackage = "com.example.game";
        private const string DefaultCertificate = "stand-in debug certificate";

        public static string packageName { get; set; } = DefaultPackage;

        /// <summary>The bytes of the certificate the package is signed with (made up).</summary>
        public static byte[] certificate { get; set; } = Encoding.UTF8.GetBytes(DefaultCertificate);

        /// <summary>Every Java method call, as "class.method(args)", strings quoted; oldest first.</summary>
        public static List<string> calls { get; } = new List<string>();

        /// <summary>Back to the default package and certificate, with no calls logged.</summary>
        public static void Reset()
        {
            packageName = DefaultPackage;
            certificate = Encoding.UTF8.GetBytes(DefaultCertificate);
            calls.Clear();
        }

        internal static AndroidJavaObject NewActivity()
        {
            Type i = typeof(int);
            Type s = typeof(string);
            return new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity")
                .Method("dovibrator", typeof(void), new[] { i, i, i, i, i }, args => null)
                .Method("sdkpay", typeof(void), new[] { s, s, typeof(float), s, s, s, s, s }, args => null)
                .Method("getPackageManager", typeof(AndroidJavaObject), new Type[0], args => NewPackageManager())
                .Method("getPackageName", s, new Type[0], args => packageName)
                .Method("MAX", i, new[] { i, i }, args => Math.Max((int)args[0], (int)args[1]));
        }

        private static AndroidJavaObject NewPackageManager()
        {
            return new AndroidJavaObject("android.content.pm.PackageManager")
                .Static("GET_SIGNATURES", GET_SIGNATURES)
                .Method("getPackageInfo", typeof(AndroidJavaObject), new[] { typeof(string), typeof(int) },
                    args => NewPackageInfo((string)args[0], (int)args[1]));
        }

        private static AndroidJavaObject NewPackageInfo(string name, int flags)
        {
            if (name != packageName)
            {
                throw new AndroidJavaException("android.content.pm.PackageManager$NameNotFoundException: " + name);
            }
            AndroidJavaObject signature = new AndroidJavaObject("android.content.pm.Signature")
                .Method("hashCode", typeof(int), new Type[0], args => JavaHashCode(certificate));
            return new AndroidJavaObject("android.content.pm.PackageInfo")
                .Field("packageName", name)
                .Field("signatures", (flags & GET_SIGNATURES) != 0 ? new[] { signature } : null);
        }

        // java.util.Arrays.hashCode(byte[]), which android.content.pm.Signature.hashCode returns.
        private static int JavaHashCode(byte[] bytes)
        {
            int hash = 1;
            foreach (byte b in bytes)
            {
                hash = unchecked(31 * hash + (sbyte)b);
            }
            return hash;
        }
    }
}

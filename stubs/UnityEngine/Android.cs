// Stand-in for the Unity engine: the bridge to Android's Java classes. A Java class name reaches
// the .NET class of the same full name in the host's stand-ins (stubs/Android), whose methods
// carry the Java names; calls go through reflection, as JNI calls go through names.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
	/// <summary>
	/// Calls members of a wrapped .NET object or type by name through reflection, taking the first
	/// method with that name and argument count; wrapped arguments are unwrapped and object results
	/// rewrapped.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

		internal object instance;
		internal Type type;

		internal AndroidJavaObject(object instance)
		{
			this.instance = instance;
			type = instance.GetType();
		}

		protected AndroidJavaObject()
		{
		}

		private object Invoke(object target, string methodName, object[] args)
		{
			object[] values = args.Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();
			MethodInfo method = type.GetMethods(Members).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == values.Length);
			if (method == null)
			{
				throw new Exception("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
			}
			try
			{
				return method.Invoke(target, values);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		private static T Result<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
			{
				return value == null ? default(T) : (T)(object)new AndroidJavaObject(value);
			}
			return (T)value;
		}

		public void Call(string methodName, params object[] args) { Invoke(instance, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Result<T>(Invoke(instance, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(null, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(Invoke(null, methodName, args)); }

		public T GetStatic<T>(string fieldName)
		{
			FieldInfo field = type.GetField(fieldName, Members);
			object value = field != null ? field.GetValue(null) : type.GetProperty(fieldName, Members).GetValue(null);
			return Result<T>(value);
		}

		/// <summary>
		/// Empty here, unlike Unity, where Dispose releases the Java reference.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			AssemblyLoadContext context = AssemblyLoadContext.GetLoadContext(typeof(AndroidJavaClass).Assembly);
			type = context.Assemblies.Select(a => a.GetType(className)).FirstOrDefault(t => t != null);
			if (type == null)
			{
				throw new Exception("java.lang.ClassNotFoundException: " + className);
			}
		}
	}
}

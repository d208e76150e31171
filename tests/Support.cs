using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace QuameDor.Tests
{
	/// <summary>Runs test code on a single-threaded apartment thread, as the program's UI runs, and reaches private members.</summary>
	internal static class Support
	{
		public static void OnUiThread(Action action)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { action(); }
				catch (Exception ex) { failure = ex; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				throw new Exception("UI thread failed", failure);
		}

		public static string NewTempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ostconv-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return info.Invoke(info.IsStatic ? null : target, args);
		}

		public static T Get<T>(object target, string member)
		{
			Type type = target.GetType();
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo field = type.GetField(member, all);
			if (field != null)
				return (T)field.GetValue(target);
			return (T)type.GetProperty(member, all).GetValue(target, null);
		}

		public static void Set(object target, string member, object value)
		{
			Type type = target.GetType();
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo field = type.GetField(member, all);
			if (field != null)
				field.SetValue(target, value);
			else
				type.GetProperty(member, all).SetValue(target, value, null);
		}
	}
}

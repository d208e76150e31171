/*
 * Runs test code on a single-threaded-apartment thread and rethrows its failures on the calling
 * thread. Also offers timers that act on modal dialogs once they show, fresh temp folders, and
 * reflection helpers that read, write or call members whatever their access. WhenOpen must be used
 * inside OnUiThread, because its timer ticks only while that thread pumps messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace QuameDor.Tests
{
	/// <summary>Runs test code on a single-threaded apartment thread, as the program's UI runs, and reaches private members.</summary>
	internal static class Support
	{
		public static void OnUiThread(Action action)
		{
			Exception failure = null;
			// The exception is caught on the UI thread and rethrown after Join as the
			// InnerException of a new one.
			Thread thread = new Thread(() =>
			{
				try { action(); }
				catch (Exception ex) { failure = ex; }
			});
			// The apartment must be set before Start. WinForms controls such as WebBrowser need
			// STA.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
				throw new Exception("UI thread failed", failure);
		}

		// Acts on the next modal dialog of type T once it is open (ShowDialog blocks the caller meanwhile).
		public static void WhenOpen<T>(Action<T> act) where T : Form
		{
			// This timer ticks on the creating thread only while it pumps messages, as ShowDialog
			// does. It polls every 50 ms and stops before acting, so act runs once.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
				if (dialog == null) return;
				timer.Stop();
				act(dialog);
			};
			timer.Start();
		}

		public static string NewTempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ostconv-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static object Call(object target, string method, params object[] args)
		{
			// Static methods are found too and are invoked with a null target.
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return info.Invoke(info.IsStatic ? null : target, args);
		}

		public static T Get<T>(object target, string member)
		{
			Type type = target.GetType();
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			// Fields are tried before properties. If neither exists, GetProperty returns null and
			// the call throws NullReferenceException.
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

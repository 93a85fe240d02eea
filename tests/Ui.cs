using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CytaVo;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the forms as the program joins them: private handlers through reflection, and the
/// message boxes a job ends with closed as soon as they open, their texts kept.
/// </summary>
static class Ui
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	public static object Call(object target, string method, params object[] args)
	{
		try
		{
			return target.GetType().GetMethod(method, All).Invoke(target, args);
		}
		catch (TargetInvocationException e)
		{
			throw e.InnerException;
		}
	}

	public static void Click(object target, string handler)
	{
		Call(target, handler, null, EventArgs.Empty);
	}

	public static T Get<T>(object target, string field)
	{
		return (T)target.GetType().GetField(field, All).GetValue(target);
	}

	/// <summary>
	/// Runs action, pumping messages until done() holds, and returns the texts of the modal
	/// boxes that opened meanwhile, each closed at once; with cancel, Cancel is pressed in the
	/// progress dialog.
	/// </summary>
	public static List<string> Run(Action action, Func<bool> done = null, bool cancel = false)
	{
		List<string> texts = new List<string>();
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
		timer.Tick += (s, e) =>
		{
			foreach (DetectionDlg progress in Application.OpenForms.OfType<DetectionDlg>().Where(f => cancel && f.Visible))
			{
				progress.bu_cancel.PerformClick();
			}
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is DetectionDlg)).ToList())
			{
				FieldInfo text = form.GetType().GetField("msgbox_text", All);
				texts.Add(text != null ? (string)text.GetValue(form) : form.GetType().Name);
				form.Close();
			}
		};
		timer.Start();
		try
		{
			action();
			DateTime limit = DateTime.Now.AddSeconds(60);
			while (done != null && !done() && DateTime.Now < limit)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Application.DoEvents();
		}
		finally
		{
			timer.Stop();
			timer.Dispose();
		}
		return texts;
	}

	/// <summary>
	/// The program in English, numbers and dates written the same on every machine.
	/// </summary>
	public static void English()
	{
		Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
	}

	/// <summary>
	/// The English text of a language table key.
	/// </summary>
	public static string En(string key)
	{
		return new System.Resources.ResourceManager("CytaVo.en", typeof(Main_Window).Assembly).GetString(key);
	}

	/// <summary>
	/// Shows samples as a read from a logger does: Celsius values, one a minute.
	/// </summary>
	public static void Plot(Main_Window window, params float[] celsius)
	{
		DateTime[] time = new DateTime[celsius.Length];
		for (int i = 0; i < time.Length; i++)
		{
			time[i] = new DateTime(2026, 3, 1, 10, 0, 0).AddMinutes(i);
		}
		Call(window, "plot_chart", time, celsius, true, !Get<ToolStripMenuItem>(window, "menu_unit_celsius").Checked, "RUN-1");
	}

	/// <summary>
	/// The main window, shown and loaded in English as the program starts it.
	/// </summary>
	public static Main_Window MainWindow()
	{
		English();
		Main_Window window = new Main_Window();
		window.Show();
		Application.DoEvents();
		return window;
	}
}

using EzeScan.Interfaces;
using EzeScan.PluginUtils.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// The settings and log that the host hands to the plug-in, kept in memory
	/// </summary>
	internal class MemorySettings : ISystemSettings
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public string GetValue(string store, string name)
		{
			string value;
			return _values.TryGetValue(store + "/" + name, out value) ? value : null;
		}

		public void SetValue(string store, string name, string value)
		{
			_values[store + "/" + name] = value;
		}
	}

	internal class MemoryLog : ILogging
	{
		public readonly List<Tuple<LogLevel, string>> Entries = new List<Tuple<LogLevel, string>>();

		public void Write(LogLevel level, string message)
		{
			Entries.Add(Tuple.Create(level, message));
		}
	}

	/// <summary>
	/// Acts on the open forms from a timer that ticks inside their modal loops: each step is
	/// tried on every tick until it returns true
	/// </summary>
	internal sealed class FormDriver : IDisposable
	{
		private readonly Timer _timer = new Timer { Interval = 100 };
		private readonly Queue<Func<bool>> _steps;

		public FormDriver(params Func<bool>[] steps)
		{
			_steps = new Queue<Func<bool>>(steps);
			_timer.Tick += (sender, e) =>
			{
				if (_steps.Count > 0 && _steps.Peek()())
				{
					_steps.Dequeue();
				}
			};
			_timer.Start();
		}

		public int StepsLeft => _steps.Count;

		public void Dispose()
		{
			_timer.Dispose();
		}

		public static IEnumerable<Control> AllControls(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(AllControls(child)));
		}

		private static Form[] OpenForms()
		{
			return Application.OpenForms.Cast<Form>().ToArray();
		}

		private static Button FindButton(Form form, string text)
		{
			return AllControls(form).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == text);
		}

		/// <summary>
		/// Type the path into the open or save dialog and press the button, by default its Open or
		/// Save button
		/// </summary>
		public static Func<bool> ChooseFile(string path, string button_text = null)
		{
			return () =>
			{
				// Under Mono a file dialog is a form with its file name box beside an Open or Save button
				Form dialog = OpenForms().FirstOrDefault(form => FindButton(form, "Open") != null || FindButton(form, "Save") != null);
				if (dialog == null)
				{
					return false;
				}
				AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
				(FindButton(dialog, button_text ?? "Open") ?? FindButton(dialog, "Save")).PerformClick();
				return true;
			};
		}

		public static Func<bool> Click(string text)
		{
			return () =>
			{
				Button button = OpenForms().Select(form => FindButton(form, text)).FirstOrDefault(b => b != null);
				button?.PerformClick();
				return button != null;
			};
		}

		public static Func<bool> OnMessageBox(Func<CustomMessageBox, bool> action)
		{
			return () =>
			{
				CustomMessageBox box = Application.OpenForms.OfType<CustomMessageBox>().FirstOrDefault(b => b.Visible);
				return box != null && action(box);
			};
		}
	}
}

using EzeScan.Interfaces;
using EzeScan.PluginUtils.Common;
using Objective_Wintalk;
using System;
using System.IO;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The plug-in as the host drives it: Initialise, Connect, then the import or output handler
	/// </summary>
	public class ConnectionTests : IDisposable
	{
		private readonly MemoryLog _log = new MemoryLog();
		private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly string _document;
		private readonly string _target;

		public ConnectionTests()
		{
			Directory.CreateDirectory(_folder);
			_document = Path.Combine(_folder, "scan.pdf");
			_target = Path.Combine(_folder, "copy.pdf");
			File.WriteAllText(_document, "document content");
		}

		public void Dispose()
		{
			Directory.Delete(_folder, true);
		}

		private IConnection Connect()
		{
			IConnection connection = new Connection();
			ISystemSettings settings = new MemorySettings();
			ILogging log = _log;
			Assert.True(connection.Initialise(ref settings, ref log));
			UserConfigurableParameter[] parameters = connection.ConnectionParameters;
			Assert.True(connection.Connect(ref parameters));
			return connection;
		}

		private int Output(string document, bool display_wait_prompt, params Func<bool>[] steps)
		{
			IOutput output = Connect().OutputHandler;
			UserConfigurableParameter[] parameters = output.OutputParameters;
			parameters[0].Value = display_wait_prompt.ToString();
			using (FormDriver driver = new FormDriver(steps))
			{
				int result = output.OutputDocument(document, ref parameters, "");
				Assert.Equal(0, driver.StepsLeft);
				return result;
			}
		}

		[Fact]
		public void Connect_gives_handlers_and_the_wait_prompt_parameter_on_by_default()
		{
			IConnection connection = Connect();
			Assert.NotNull(connection.ImportHandler);
			UserConfigurableParameter[] parameters = connection.OutputHandler.OutputParameters;
			Assert.Equal("Display Wait Prompt", Assert.Single(parameters).Caption);
			Assert.True(PluginHelper.GetCheckBoxParameterValue(parameters, "DisplayWaitPrompt"));
		}

		[Fact]
		public void Missing_checkbox_parameter_reads_as_unchecked()
		{
			Assert.False(PluginHelper.GetCheckBoxParameterValue(null, "DisplayWaitPrompt"));
			Assert.False(PluginHelper.GetCheckBoxParameterValue(Connect().OutputHandler.OutputParameters, "Other"));
		}

		[Fact]
		public void Import_returns_the_chosen_path_or_0_on_cancel()
		{
			IImport import = Connect().ImportHandler;
			UserConfigurableParameter[] parameters = import.ImportParameters;
			string path = "";
			using (new FormDriver(FormDriver.ChooseFile(_document)))
			{
				Assert.Equal(1, import.ImportDocument(_folder, ref parameters, ref path));
			}
			Assert.Equal(_document, path);
			using (new FormDriver(FormDriver.Click("Cancel")))
			{
				Assert.Equal(0, import.ImportDocument(_folder, ref parameters, ref path));
			}
		}

		[Fact]
		public void Output_copies_the_document_and_returns_1_when_profiled()
		{
			Assert.Equal(1, Output(_document, true, FormDriver.ChooseFile(_target), FormDriver.Click("Profiled")));
			Assert.Equal("document content", File.ReadAllText(_target));
		}

		[Fact]
		public void Output_asks_again_while_waiting_and_returns_0_when_cancelled()
		{
			Assert.Equal(0, Output(_document, true, FormDriver.ChooseFile(_target), FormDriver.Click("Waiting"), FormDriver.Click("Cancelled")));
			Assert.True(File.Exists(_target));
		}

		[Fact]
		public void Output_without_wait_prompt_returns_1_after_the_save()
		{
			Assert.Equal(1, Output(_document, false, FormDriver.ChooseFile(_target)));
			Assert.True(File.Exists(_target));
		}

		[Fact]
		public void Output_returns_0_and_writes_nothing_when_the_save_is_cancelled()
		{
			Assert.Equal(0, Output(_document, true, FormDriver.ChooseFile(_target, "Cancel")));
			Assert.False(File.Exists(_target));
		}

		[Fact]
		public void Output_of_a_missing_document_returns_minus_1_and_tells_the_user()
		{
			string missing = Path.Combine(_folder, "missing.pdf");
			Assert.Equal(-1, Output(missing, true, FormDriver.ChooseFile(_target)));
			Assert.Contains(_log.Entries, e => e.Item1 == LogLevel.UserErrorMessage && e.Item2.Contains(missing));
			Assert.False(File.Exists(_target));
		}
	}
}

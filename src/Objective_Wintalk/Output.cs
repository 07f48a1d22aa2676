/*
 * Saves a document to a path the user chooses and can then wait for the user to confirm that
 * profiling of it has finished. OutputDocument asks for a target with a save dialog, opens an
 * off-screen native window and copies the file to the target. It then repeats a three-button
 * prompt until the user answers Profiled or Cancelled. The window title is cleared and the window
 * destroyed before the method returns 1 for done or 0 for cancel; it returns -1 after logging an
 * exception.
 */
using EzeScan.Interfaces;
using EzeScan.PluginUtils.Common;
using EzeScan.PluginUtils.Forms;
using System;
using System.IO;
using System.Windows.Forms;

namespace Objective_Wintalk
{
	internal class Output : IOutput
	{
		private const string WINDOW_CLASS_NAME = "EzeScanWindowClass";
		private const string DISPLAY_WAIT_PROMPT = "DisplayWaitPrompt";
		private Connection _connection;
		private UserConfigurableParameter[] _params;

		internal Output(Connection connection)
		{
			_connection = connection;
			_params = new UserConfigurableParameter[1];
			// The only output parameter is this checkbox, which OutputDocument reads back by the
			// DISPLAY_WAIT_PROMPT id.
			_params[0] = PluginHelper.CreateCheckBoxParameter(DISPLAY_WAIT_PROMPT, "Display Wait Prompt", true, "Display a prompt to wait for document registration to be completed", false);
		}

		public int EditCustomParameter(string parameter_id, ref UserConfigurableParameter[] output_parameters, ref string value_out)
		{
			return 0;
		}

		public int OutputDocument(string document_path, ref UserConfigurableParameter[] output_parameters, string previous_document_reference)
		{
			try
			{
				string save_pathname = "";
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					string filename = Path.GetFileName(document_path);
					string extension = Path.GetExtension(document_path);

					dialog.Title = "Save File";
					dialog.AutoUpgradeEnabled = true;
					dialog.AddExtension = true;
					// Limits the dialog to the source's extension in lower case. For example,
					// doc.PDF gives the filter "All Documents|*.pdf" and the default extension
					// ".pdf".
					dialog.Filter = string.Format("All Documents|*{0}", extension.ToLower());
					dialog.FilterIndex = 0;
					dialog.DefaultExt = extension.ToLower();
					dialog.FileName = filename;
					dialog.RestoreDirectory = true;

					_connection.Logger.LogInfoNormal("Showing SaveFileDialog");
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						_connection.Logger.LogInfoNormal("Selected File = '{0}'", dialog.FileName);
						save_pathname = dialog.FileName;
					}
					else
					{
						_connection.Logger.LogInfoNormal("User cancelled");
						return 0;
					}
				}

				bool display_wait_prompt = PluginHelper.GetCheckBoxParameterValue(output_parameters, DISPLAY_WAIT_PROMPT);
				int result = 1;
				using (var native_window = new SimpleNativeWindow())
				{
					// Create a native window off screen, titled with the name of the saved file
					native_window.ShowWindow(WINDOW_CLASS_NAME, Path.GetFileName(save_pathname), -2000, -2000, 100, 100);

					using (Stream source = File.OpenRead(document_path))
					using (Stream target = File.Create(save_pathname))
					{
						_connection.Logger.LogInfoNormal("Writing file content");
						source.CopyTo(target);
					}

					// Button index 2 ("Waiting"), or -1 from closing the box, leaves the flag set,
					// so a fresh box is shown again. When the checkbox is off, the loop is skipped
					// and the result stays 1.
					while (display_wait_prompt)
					{
						using (CustomMessageBox wait_box = new CustomMessageBox(_connection.Settings, _connection.Logger))
						{
							// ask the user if he has finished profiling this document
							string[] buttons = new string[] { "Profiled", "Cancelled", "Waiting" };
							switch (wait_box.Show("Did you finish profiling the document?", "", buttons))
							{
								case 0: result = 1; display_wait_prompt = false; break;
								case 1: result = 0; display_wait_prompt = false; break;
							}
						}
					}

					native_window.SetWindowText("");
					native_window.CloseWindow();
				}

				return result;
			}
			catch (Exception ex)
			{
				_connection.Logger.LogException(ex);
				_connection.Logger.LogUserErrorMessage(ex.Message);
				return -1;
			}
		}

		public UserConfigurableParameter[] OutputParameters
		{
			get
			{
				return _params;
			}
		}
	}
}

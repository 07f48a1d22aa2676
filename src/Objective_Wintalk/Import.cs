/*
 * Lets the user pick an existing file to import through an open-file dialog. When a file is
 * chosen, ImportDocument sets returned_document_path to it and returns 1. On cancel it returns 0
 * and leaves the path untouched. On any exception it logs the exception, shows its message to the
 * user and returns -1.
 */
using EzeScan.Interfaces;
using System;
using System.Windows.Forms;

namespace Objective_Wintalk
{
	internal class Import : IImport
	{
		private Connection _connection;

		internal Import(Connection connection)
		{
			_connection = connection;
		}

		public int EditCustomParameter(string parameter_id, ref UserConfigurableParameter[] import_parameters, ref string value_out)
		{
			return 0;
		}

		public int ImportDocument(string import_folder, ref UserConfigurableParameter[] import_parameters, ref string returned_document_path)
		{
			try
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					dialog.Title = "Open File";
					dialog.Filter = "All Documents|*.*";
					dialog.FilterIndex = 0;
					// Restores the process's current directory after the dialog closes, so
					// browsing in the dialog does not change it.
					dialog.RestoreDirectory = true;

					_connection.Logger.LogInfoNormal("Showing OpenFileDialog");
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						_connection.Logger.LogInfoNormal("Selected File = '{0}'", dialog.FileName);
						returned_document_path = dialog.FileName;
						return 1;
					}
					else
					{
						_connection.Logger.LogInfoNormal("User cancelled");
						return 0;
					}
				}
			}
			catch (Exception ex)
			{
				_connection.Logger.LogException(ex);
				_connection.Logger.LogUserErrorMessage(ex.Message);
				return -1;
			}
		}

		public UserConfigurableParameter[] ImportParameters
		{
			get
			{
				return null;
			}
		}
	}
}

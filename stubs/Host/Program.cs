// Stand-in for the host program that loads the plug-in: it creates Objective_Wintalk.Connection,
// hands it settings kept in a text file beside this program and a log written to the console, and
// runs one import or output command through it.
using EzeScan.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Host
{
	internal class FileSettings : ISystemSettings
	{
		private readonly string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.txt");
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public FileSettings()
		{
			if (File.Exists(_path))
			{
				foreach (string[] line in File.ReadAllLines(_path).Select(l => l.Split('\t')).Where(l => l.Length == 2))
				{
					_values[line[0]] = line[1];
				}
			}
		}

		public string GetValue(string store, string name)
		{
			string value;
			return _values.TryGetValue(store + "/" + name, out value) ? value : null;
		}

		public void SetValue(string store, string name, string value)
		{
			_values[store + "/" + name] = value;
			File.WriteAllLines(_path, _values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	internal class ConsoleLog : ILogging
	{
		public void Write(LogLevel level, string message)
		{
			Console.WriteLine("[{0}] {1}", level, message);
		}
	}

	internal static class Program
	{
		[STAThread]
		private static int Main(string[] args)
		{
			if (args.Length == 0 || !(args[0] == "import" || (args[0] == "output" && args.Length > 1)))
			{
				Console.Error.WriteLine("usage: Host.exe import [FOLDER] | Host.exe output DOCUMENT [ID=VALUE ...]");
				return 2;
			}

			IConnection connection = new Objective_Wintalk.Connection();
			ISystemSettings settings = new FileSettings();
			ILogging log = new ConsoleLog();
			connection.Initialise(ref settings, ref log);
			UserConfigurableParameter[] connection_parameters = connection.ConnectionParameters;
			connection.Connect(ref connection_parameters);

			if (args[0] == "import")
			{
				UserConfigurableParameter[] parameters = connection.ImportHandler.ImportParameters;
				string path = "";
				int result = connection.ImportHandler.ImportDocument(args.Length > 1 ? args[1] : Environment.CurrentDirectory, ref parameters, ref path);
				Console.WriteLine("ImportDocument returned {0}, path '{1}'", result, path);
			}
			else
			{
				UserConfigurableParameter[] parameters = connection.OutputHandler.OutputParameters;
				foreach (string[] setting in args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)))
				{
					// As the host's settings screen would, set the value of the named parameter
					UserConfigurableParameter parameter = parameters.FirstOrDefault(p => p.Id == setting[0]);
					if (parameter == null || setting.Length < 2)
					{
						Console.Error.WriteLine("unknown parameter setting '{0}'", string.Join("=", setting));
						return 2;
					}
					parameter.Value = setting[1];
				}
				int result = connection.OutputHandler.OutputDocument(args[1], ref parameters, "");
				Console.WriteLine("OutputDocument returned {0}", result);
			}

			connection.Disconnect(true);
			return 0;
		}
	}
}

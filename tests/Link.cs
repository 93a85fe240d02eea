using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;

/// <summary>
/// A serial link to the IC-1T stand-in (stubs/link.sh) on a port of the tests' own, with its
/// calibration table where the program looks for it.
/// </summary>
public class Link : IDisposable
{
	public readonly string Port;

	public Link(string port, string options)
	{
		Port = port;
		Script(port + " " + Path.Combine(Environment.CurrentDirectory, "AppData", "ID") + " " + options);
	}

	static void Script(string arguments)
	{
		string root = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "stubs", "link.sh")))
		{
			root = Path.GetDirectoryName(root);
		}
		using (Process process = Process.Start(new ProcessStartInfo("bash", Path.Combine(root, "stubs", "link.sh") + " " + arguments) { UseShellExecute = false }))
		{
			process.WaitForExit();
			if (process.ExitCode != 0)
			{
				throw new InvalidOperationException("link.sh " + arguments + " failed");
			}
		}
	}

	public SerialPort Open()
	{
		return new SerialPort(Port, 19200, Parity.None, 8, StopBits.One) { ReadTimeout = 500, WriteTimeout = 500 };
	}

	public void Dispose()
	{
		Script("stop " + Port);
	}
}

public class ReadLink : Link
{
	public ReadLink() : base("/dev/ttyUSB7", "--adn 4321 --start-ago 3600 --rate 1 --samples 3600 --id RUN-7") { }
}

public class ProgramLink : Link
{
	public ProgramLink() : base("/dev/ttyUSB8", "--adn 4322") { }
}

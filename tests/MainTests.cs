/*
 * Checks the add-in's command from outside. One test runs the example under mono, feeds picks on
 * standard input and reads the printed materials. The other loads the DLL alone from a new
 * temporary folder and expects Execute to fail.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.Revit.UI;
using Xunit;

namespace tests
{
	public class MainTests
	{
		static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;

		[Fact]
		public void PickedColorBecomesOneMaterialReusedByName()
		{
			Process example = Process.Start(new ProcessStartInfo("mono", "example.exe") { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
			// Two picks under one name, then an empty line. The assertions require one material
			// that keeps the first colour, with FF8000 printed as 255,128,0.
			example.StandardInput.Write("FF8000 Burnt Orange\n0000FF Burnt Orange\n\n");
			example.StandardInput.Close();
			string output = example.StandardOutput.ReadToEnd();
			example.WaitForExit();

			Assert.Single(Regex.Matches(output, "Material "));
			Assert.Contains("Material Burnt Orange: 255,128,0, surface <Solid fill>, cut <Solid fill>", output);
		}

		[Fact]
		public void MissingComponentFails()
		{
			string alone = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(alone);
			File.Copy(Path.Combine(folder, "revit.integration.dll"), Path.Combine(alone, "revit.integration.dll"));
			IExternalCommand command = (IExternalCommand)Assembly.LoadFile(Path.Combine(alone, "revit.integration.dll")).CreateInstance("revit.integration.Main");
			string message = "";

			// Both the command data and the element set are null.
			Assert.Equal(Result.Failed, command.Execute(null, ref message, null));
			Assert.Equal("A necessary software component is missing !", message);
		}
	}
}

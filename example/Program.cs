// Revit's part, as a short example: it loads the add-in from its manifest and starts it, then presses its button on a document until the picker is cancelled.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace example
{
	class Program
	{
		static void Main()
		{
			string folder = AppDomain.CurrentDomain.BaseDirectory;
			// The manifest's AddIn element gives the assembly file, relative to this folder, and
			// the class to create as the application; if either element is missing, Element
			// returns null and reading Value throws.
			XElement addIn = XElement.Load(Path.Combine(folder, "revit.integration.addin")).Element("AddIn");
			Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, addIn.Element("Assembly").Value));
			IExternalApplication application = (IExternalApplication)assembly.CreateInstance(addIn.Element("FullClassName").Value);
			// This stub records each panel the add-in creates, so the loop below can print every
			// button added at startup.
			UIControlledApplication revit = new UIControlledApplication();
			try
			{
				Console.WriteLine("OnStartup: " + application.OnStartup(revit));
			}
			catch (Exception e)
			{
				// under Mono, without WPF, OnStartup cannot be compiled
				Console.WriteLine("OnStartup: " + e.Message);
			}
			foreach (RibbonPanel panel in revit.Panels)
			{
				foreach (PushButton button in panel.Items)
				{
					Console.WriteLine(panel.Name + " / " + button.Data.Name + ": " + button.Data.Text + ", " + button.ToolTip + ", " + button.Data.ClassName);
				}
			}

			Document document = new Document();
			// Two fill patterns for the command to find, and only the first is marked as solid.
			document.Elements.Add(new FillPatternElement { Name = "<Solid fill>", FillPattern = { IsSolidFill = true } });
			document.Elements.Add(new FillPatternElement { Name = "Diagonal crosshatch" });
			ExternalCommandData data = new ExternalCommandData { Application = new UIApplication { ActiveUIDocument = new UIDocument { Document = document } } };
			// The command class is created by a fixed name rather than read from the manifest, and
			// this one instance runs every pass.
			IExternalCommand command = (IExternalCommand)assembly.CreateInstance("revit.integration.Main");
			do
			{
				// The stub's Transaction.Commit sets this flag, so the loop repeats while a pass
				// commits a change and stops after a pass that commits nothing.
				document.IsModified = false;
				string message = "";
				Result result = command.Execute(data, ref message, new ElementSet());
				Console.WriteLine("Execute: " + result + " " + message);
			}
			while (document.IsModified);

			foreach (Material material in document.Elements.OfType<Material>())
			{
				// A material whose surface or cut pattern is null prints an empty name there.
				Console.WriteLine("Material " + material.Name + ": " + material.Color.Red + "," + material.Color.Green + "," + material.Color.Blue + ", surface " + material.SurfacePattern?.Name + ", cut " + material.CutPattern?.Name);
			}
			Console.WriteLine("OnShutdown: " + application.OnShutdown(revit));
		}
	}
}

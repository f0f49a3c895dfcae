/*
 * Runs when the ribbon button is pressed. It shows the native color picker. When the user
 * confirms, it reuses the document material named after the picked color, or creates one in that
 * color with a solid fill pattern when one exists. All changes go through one manual transaction,
 * and the command reports success whether the dialog is confirmed, cancelled or throws.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace revit.integration
{
	/// <summary>
	/// Start the external application to show the picker dialog
	/// </summary>
	[Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
	[Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
	public class Main : Autodesk.Revit.UI.IExternalCommand
	{
		public Result Execute(ExternalCommandData revit, ref string message, Autodesk.Revit.DB.ElementSet elements)
		{
			System.IO.FileInfo fi = new System.IO.FileInfo(this.GetType().Assembly.Location);
			// The imported entry points in MainApplication live in this DLL, so when it is absent
			// the command stops here with a message and never reaches a native call.
			if (!System.IO.File.Exists(System.IO.Path.Combine(fi.DirectoryName, "pridenix.revit.addon.dll"))) {
				message = "A necessary software component is missing !";
				return Result.Failed;
			}

			try
			{
				PickerData pickerData = new PickerData();
				// Only a nonzero return goes on to read _resultColor and _resultColorname; zero
				// leaves the document untouched.
				int result = MainApplication.ShowPickerDialog(pickerData);
				if (result != 0)
				{
					Document document = revit.Application.ActiveUIDocument.Document;
					
					Transaction transaction = new Transaction(document, "CreateFenbelixColorMaterial");
					transaction.Start();

					FilteredElementCollector col_materials = new FilteredElementCollector(document);
					col_materials.WherePasses(new ElementClassFilter(typeof(Material)));

					IEnumerable<Element> items_material = col_materials.ToElements();
					Material curr = null;

					foreach (Material material in items_material)
					{
						// A material whose name matches is reused as is, so its colors and
						// patterns are not changed.
						if (material.Name.CompareTo(pickerData._resultColorname) == 0)
						{
							curr = material;
							break;
						}
					}

					if(curr == null)
					{
						FilteredElementCollector col_patterns = new FilteredElementCollector(document);
						col_patterns.WherePasses(new ElementClassFilter(typeof(FillPatternElement)));

						IEnumerable<Element> items_pattern = col_patterns.ToElements();
						FillPatternElement solidPattern = null;

						// The first pattern reporting a solid fill is taken; without one, the new
						// material keeps its default patterns.
						foreach (FillPatternElement pattern in items_pattern)
						{
							if (pattern.GetFillPattern().IsSolidFill)
							{
								solidPattern = pattern;
								break;
							}
						}

						ElementId newMaterialId = Material.Create(document, pickerData._resultColorname);
						curr = document.GetElement(newMaterialId) as Material;
						// _resultColor holds red in the low byte, green in bits 8 to 15 and blue
						// in bits 16 to 23. For 0x00336699 this gives red 153, green 102 and blue
						// 51. Masking and shifting first keeps each value within byte range for
						// Convert.ToByte.
						curr.Color = new Autodesk.Revit.DB.Color(Convert.ToByte(pickerData._resultColor & 0x000000ff), Convert.ToByte((pickerData._resultColor & 0x0000ff00) >>8), Convert.ToByte((pickerData._resultColor & 0x00ff0000) >>16));
						curr.SurfacePatternColor = new Autodesk.Revit.DB.Color(Convert.ToByte(pickerData._resultColor & 0x000000ff), Convert.ToByte((pickerData._resultColor & 0x0000ff00) >>8), Convert.ToByte((pickerData._resultColor & 0x00ff0000) >>16));
						if(solidPattern != null) curr.SurfacePattern = solidPattern;
						curr.CutPatternColor = new Autodesk.Revit.DB.Color(Convert.ToByte(pickerData._resultColor & 0x000000ff), Convert.ToByte((pickerData._resultColor & 0x0000ff00) >>8), Convert.ToByte((pickerData._resultColor & 0x00ff0000) >>16));
						if(solidPattern != null) curr.CutPattern = solidPattern;
					}

					transaction.Commit();
				}
			}
			catch (Exception)
			{
				// do nothing, if something goes wrong
				
			}

			return Result.Succeeded;
		}
	}
}

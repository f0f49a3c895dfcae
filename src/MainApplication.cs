/*
 * Registers the add-in at Revit startup. It declares two entry points of the native helper DLL,
 * then builds a ribbon panel with one push button that runs the Main command from this assembly.
 * The button's name, label and tooltip come from the DLL's string lookup, and its 16 and 24 pixel
 * icons come from embedded resources. Startup fails if the DLL is missing or any step throws.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes; // required for the Transaction and Regeneration attribute
using System.Windows.Media.Imaging;

namespace revit.integration
{
	[Autodesk.Revit.Attributes.Transaction( TransactionMode.Manual )]
	[Autodesk.Revit.Attributes.Regeneration( RegenerationOption.Manual )]
	public class MainApplication : IExternalApplication
	{
		/// <summary>
		/// Because the argument is a class instance, it is marshalled by reference with In and Out,
		/// so fields written on the native side come back in pickerData. CharSet.Auto matches the
		/// attribute on PickerData.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("pridenix.revit.addon.dll", EntryPoint = "ShowPickerDialog", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern Int32 ShowPickerDialog([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] PickerData pickerData);

		[System.Runtime.InteropServices.DllImport("pridenix.revit.addon.dll", EntryPoint = "GetLocalizedString", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern Int32 GetLocalizedString([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] LocalizedStringData data);

		public Result OnStartup(UIControlledApplication application)
		{
			System.IO.FileInfo fi = new System.IO.FileInfo(this.GetType().Assembly.Location);
			if (!System.IO.File.Exists(System.IO.Path.Combine(fi.DirectoryName, "pridenix.revit.addon.dll"))) return Result.Failed;

			try
			{
				LocalizedStringData dataobject = new LocalizedStringData();
				LocalizedStringData dataobject2 = new LocalizedStringData();

				// The key is also copied into _result, so the key text stays as the label if the
				// lookup leaves _result unchanged.
				dataobject._key = dataobject._result = "revit.ribbon.panelname";
				GetLocalizedString(dataobject);

				RibbonPanel ribbonPanel = application.CreateRibbonPanel(dataobject._result);
							
				dataobject._key = dataobject._result = "revit.ribbon.pickbuttonname";
				dataobject2._key = dataobject2._result = "revit.ribbon.pickbuttontext";
				GetLocalizedString(dataobject);
				GetLocalizedString(dataobject2);

				// Revit uses the assembly path and the full type name of Main to find the command
				// class to run on click.
				PushButton pushButton = ribbonPanel.AddItem(new PushButtonData(dataobject._result, dataobject2._result, fi.FullName, typeof(Main).FullName)) as PushButton;
				
				dataobject._key = dataobject._result = "revit.ribbon.pickbuttontooltip";
				GetLocalizedString(dataobject);

				pushButton.ToolTip = dataobject._result;

				// GetObject yields raw image bytes. DecodePixelWidth, set between BeginInit and
				// EndInit, scales the decoded bitmap to the icon width.
				byte[] iconData = revit.integration.Properties.Resources.ResourceManager.GetObject("icon_16x16") as byte[];
				System.IO.MemoryStream iconStream = new System.IO.MemoryStream(iconData);
				if (iconStream != null)
				{
					BitmapImage img = new BitmapImage();
					img.BeginInit();
					img.StreamSource = iconStream;
					img.DecodePixelWidth = 16;
					img.EndInit();
					pushButton.Image = img;
				}

				iconData = revit.integration.Properties.Resources.ResourceManager.GetObject("icon_24x24") as byte[];
				iconStream = new System.IO.MemoryStream(iconData);
				if (iconStream != null)
				{
					BitmapImage img = new BitmapImage();
					img.BeginInit();
					img.StreamSource = iconStream;
					img.DecodePixelWidth = 24;
					img.EndInit();
					pushButton.LargeImage = img;
				}

			}
			catch
			{
				// Any exception here fails the whole application startup. A missing icon resource
				// is one case, since MemoryStream throws on a null array.
				return Result.Failed;
			}

			return Result.Succeeded;
		}

		public Result OnShutdown(UIControlledApplication application)
		{
			return Result.Succeeded;
		}
	}
}

// A plain stand-in of Revit's API (Revit, the host, is not to be had): only what revit.integration and its example use, held in memory.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.Attributes
{
	public enum TransactionMode { Manual }
	public enum RegenerationOption { Manual }

	public class TransactionAttribute : Attribute
	{
		public TransactionAttribute(TransactionMode mode) { }
	}

	public class RegenerationAttribute : Attribute
	{
		public RegenerationAttribute(RegenerationOption option) { }
	}
}

namespace Autodesk.Revit.DB
{
	public class ElementSet { }

	public class ElementId
	{
		public int IntegerValue;
	}

	public class Element
	{
		public string Name;
	}

	public class Color
	{
		public byte Red, Green, Blue;

		public Color(byte red, byte green, byte blue)
		{
			Red = red;
			Green = green;
			Blue = blue;
		}
	}

	public class FillPattern
	{
		public bool IsSolidFill;
	}

	public class FillPatternElement : Element
	{
		public FillPattern FillPattern = new FillPattern();

		public FillPattern GetFillPattern()
		{
			return FillPattern;
		}
	}

	public class Material : Element
	{
		public Color Color, SurfacePatternColor, CutPatternColor;
		public FillPatternElement SurfacePattern, CutPattern;

		public static ElementId Create(Document document, string name)
		{
			document.Elements.Add(new Material { Name = name });
			return new ElementId { IntegerValue = document.Elements.Count - 1 };
		}
	}

	public class Document
	{
		public List<Element> Elements = new List<Element>();
		public bool IsModified;

		public Element GetElement(ElementId id)
		{
			// An id is only a list index here, so an id past the end throws, whereas Revit's
			// GetElement returns null for an id with no element.
			return Elements[id.IntegerValue];
		}
	}

	public class Transaction
	{
		Document document;

		public Transaction(Document document, string name)
		{
			this.document = document;
		}

		/// <summary>
		/// Start does nothing here, whereas Revit's Start opens the transaction and returns a
		/// TransactionStatus, and Commit here only sets IsModified.
		/// </summary>
		public void Start() { }

		public void Commit()
		{
			document.IsModified = true;
		}
	}

	public class ElementClassFilter
	{
		public Type Type;

		public ElementClassFilter(Type type)
		{
			Type = type;
		}
	}

	public class FilteredElementCollector
	{
		Document document;
		ElementClassFilter filter;

		public FilteredElementCollector(Document document)
		{
			this.document = document;
		}

		public FilteredElementCollector WherePasses(ElementClassFilter filter)
		{
			this.filter = filter;
			return this;
		}

		public IList<Element> ToElements()
		{
			return document.Elements.FindAll(element => filter.Type.IsInstanceOfType(element));
		}
	}
}

namespace Autodesk.Revit.UI
{
	using Autodesk.Revit.DB;

	public enum Result { Succeeded, Failed }

	public interface IExternalApplication
	{
		Result OnStartup(UIControlledApplication application);
		Result OnShutdown(UIControlledApplication application);
	}

	public interface IExternalCommand
	{
		Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
	}

	public class UIDocument
	{
		public Document Document;
	}

	public class UIApplication
	{
		public UIDocument ActiveUIDocument;
	}

	public class ExternalCommandData
	{
		public UIApplication Application;
	}

	public class UIControlledApplication
	{
		public List<RibbonPanel> Panels = new List<RibbonPanel>();

		public RibbonPanel CreateRibbonPanel(string name)
		{
			RibbonPanel panel = new RibbonPanel { Name = name };
			Panels.Add(panel);
			return panel;
		}
	}

	public class RibbonPanel
	{
		public string Name;
		public List<PushButton> Items = new List<PushButton>();

		public PushButton AddItem(PushButtonData data)
		{
			PushButton button = new PushButton { Data = data };
			Items.Add(button);
			return button;
		}
	}

	public class PushButtonData
	{
		public string Name, Text, AssemblyName, ClassName;

		public PushButtonData(string name, string text, string assemblyName, string className)
		{
			Name = name;
			Text = text;
			AssemblyName = assemblyName;
			ClassName = className;
		}
	}

	public class PushButton
	{
		public PushButtonData Data;
		public string ToolTip;
		public object Image, LargeImage;
	}
}

namespace revit.integration.Properties
{
	/// <summary>
	/// The add-in's resources: its button icons (Resources.resx)
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// Base name must equal the embedded .resources name, or lookups throw.
		/// </summary>
		internal static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("revit.integration.Properties.Resources", typeof(Resources).Assembly);
	}
}
